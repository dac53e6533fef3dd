/*
 * Takes an ante from a balance held in a text label and deals a six-card round. Ante reads the bet
 * through the slider's marker index and deducts it when the balance covers it. It then locks the
 * bet controls and fills the shared pickedCards array through OpenPlayerCards. Slots 0 to 4 go to
 * the player renderers and slot 5 to the dealer renderer. Each sprite is looked up by a rank-suit
 * string, so the keys OpenPlayerCards builds must match the ones AddToDictionary loads, and that
 * table is rebuilt for every ante and cleared afterwards.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AnteButtonScript : MonoBehaviour
{
    /// <summary>
    /// Bet amounts indexed by the slider value; a slider value outside 0 to 3 makes the lookup in
    /// Ante throw.
    /// </summary>
    public int[] anteSliderMarkers = new int[] { 10, 25, 50, 100 };
    public Sprite cardSpades2;
    public Sprite cardSpades3;
    public Sprite cardSpades4;
    public Sprite cardSpades5;
    public Sprite cardSpades6;
    public Sprite cardSpades7;
    public Sprite cardSpades8;
    public Sprite cardSpades9;
    public Sprite cardSpades10;
    public Sprite cardSpadesJ;
    public Sprite cardSpadesQ;
    public Sprite cardSpadesK;
    public Sprite cardSpadesA;
    public Sprite cardHearts2;
    public Sprite cardHearts3;
    public Sprite cardHearts4;
    public Sprite cardHearts5;
    public Sprite cardHearts6;
    public Sprite cardHearts7;
    public Sprite cardHearts8;
    public Sprite cardHearts9;
    public Sprite cardHearts10;
    public Sprite cardHeartsJ;
    public Sprite cardHeartsQ;
    public Sprite cardHeartsK;
    public Sprite cardHeartsA;    
    public Sprite cardDiamonds2;
    public Sprite cardDiamonds3;
    public Sprite cardDiamonds4;
    public Sprite cardDiamonds5;
    public Sprite cardDiamonds6;
    public Sprite cardDiamonds7;
    public Sprite cardDiamonds8;
    public Sprite cardDiamonds9;
    public Sprite cardDiamonds10;
    public Sprite cardDiamondsJ;
    public Sprite cardDiamondsQ;
    public Sprite cardDiamondsK;
    public Sprite cardDiamondsA;
    public Sprite cardClubs2;
    public Sprite cardClubs3;
    public Sprite cardClubs4;
    public Sprite cardClubs5;
    public Sprite cardClubs6;
    public Sprite cardClubs7;
    public Sprite cardClubs8;
    public Sprite cardClubs9;
    public Sprite cardClubs10;
    public Sprite cardClubsJ;
    public Sprite cardClubsQ;
    public Sprite cardClubsK;
    public Sprite cardClubsA;
    /// <summary>
    /// Static, so shared by every instance; indices 0 to 4 hold the player's cards and 5 the
    /// dealer's, and a slot holding "not" counts as empty to OpenPlayerCards.
    /// </summary>
    public static string[] pickedCards = new string[] { "not", "not", "not", "not", "not", "not" };
    /// <summary>
    /// Joined with suit as rank-suit keys, e.g. rank index 9 and suit index 2 give "J-hearts".
    /// </summary>
    private string[] cards = new string[] { "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K", "A" };
    private string[] suit = new string[] { "clubs", "diamonds", "hearts", "spades" };
    private string combo = "combo";
    /// <summary>
    /// Filled only inside Ante and emptied again at its end.
    /// </summary>
    Dictionary<string, Sprite> combosSprites = new Dictionary<string, Sprite>();
    public Button choiceButton1;
    public Button choiceButton2;
    public Button choiceButton3;
    public Button choiceButton4;
    public Button choiceButton5;
    public Button anteButton;
    public GameObject mainGameButtons;
    public GameObject startGameButtons;
    public GameObject dillerHandObject;
    public GameObject playerHandObject;
    public int balance;
    public Text balanceText;
    public int anteValue;
    public Slider anteSlider;
    private int randomCard;
    private int randomSuit;
    public SpriteRenderer dillerHandRender;
    public Sprite dillerOpenCard;
    public SpriteRenderer playerHandRender1;
    public SpriteRenderer playerHandRender2;
    public SpriteRenderer playerHandRender3;
    public SpriteRenderer playerHandRender4;
    public SpriteRenderer playerHandRender5;

    /// <summary>
    /// Maps each of the 52 rank-suit keys to its sprite; Add throws on a key already present, so
    /// this relies on the dictionary being empty, which Ante ensures by clearing it after use.
    /// </summary>
    private void AddToDictionary()
    {
        combosSprites.Add("2-spades", cardSpades2);
        combosSprites.Add("3-spades", cardSpades3);
        combosSprites.Add("4-spades", cardSpades4);
        combosSprites.Add("5-spades", cardSpades5);
        combosSprites.Add("6-spades", cardSpades6);
        combosSprites.Add("7-spades", cardSpades7);
        combosSprites.Add("8-spades", cardSpades8);
        combosSprites.Add("9-spades", cardSpades9);
        combosSprites.Add("10-spades", cardSpades10);
        combosSprites.Add("J-spades", cardSpadesJ);
        combosSprites.Add("Q-spades", cardSpadesQ);
        combosSprites.Add("K-spades", cardSpadesK);
        combosSprites.Add("A-spades", cardSpadesA);
        combosSprites.Add("2-diamonds", cardDiamonds2);
        combosSprites.Add("3-diamonds", cardDiamonds3);
        combosSprites.Add("4-diamonds", cardDiamonds4);
        combosSprites.Add("5-diamonds", cardDiamonds5);
        combosSprites.Add("6-diamonds", cardDiamonds6);
        combosSprites.Add("7-diamonds", cardDiamonds7);
        combosSprites.Add("8-diamonds", cardDiamonds8);
        combosSprites.Add("9-diamonds", cardDiamonds9);
        combosSprites.Add("10-diamonds", cardDiamonds10);
        combosSprites.Add("J-diamonds", cardDiamondsJ);
        combosSprites.Add("Q-diamonds", cardDiamondsQ);
        combosSprites.Add("K-diamonds", cardDiamondsK);
        combosSprites.Add("A-diamonds", cardDiamondsA);
        combosSprites.Add("2-hearts", cardHearts2);
        combosSprites.Add("3-hearts", cardHearts3);
        combosSprites.Add("4-hearts", cardHearts4);
        combosSprites.Add("5-hearts", cardHearts5);
        combosSprites.Add("6-hearts", cardHearts6);
        combosSprites.Add("7-hearts", cardHearts7);
        combosSprites.Add("8-hearts", cardHearts8);
        combosSprites.Add("9-hearts", cardHearts9);
        combosSprites.Add("10-hearts", cardHearts10);
        combosSprites.Add("J-hearts", cardHeartsJ);
        combosSprites.Add("Q-hearts", cardHeartsQ);
        combosSprites.Add("K-hearts", cardHeartsK);
        combosSprites.Add("A-hearts", cardHeartsA);
        combosSprites.Add("2-clubs", cardClubs2);
        combosSprites.Add("3-clubs", cardClubs3);
        combosSprites.Add("4-clubs", cardClubs4);
        combosSprites.Add("5-clubs", cardClubs5);
        combosSprites.Add("6-clubs", cardClubs6);
        combosSprites.Add("7-clubs", cardClubs7);
        combosSprites.Add("8-clubs", cardClubs8);
        combosSprites.Add("9-clubs", cardClubs9);
        combosSprites.Add("10-clubs", cardClubs10);
        combosSprites.Add("J-clubs", cardClubsJ);
        combosSprites.Add("Q-clubs", cardClubsQ);
        combosSprites.Add("K-clubs", cardClubsK);
        combosSprites.Add("A-clubs", cardClubsA);
    }

    public void Ante()
    {
        // The slider value is truncated to an index, e.g. value 2 selects an ante of 50.
        anteValue = anteSliderMarkers[((int)anteSlider.value)];
        // The balance lives only in the label text; a non-numeric string makes int.Parse throw.
        balance = int.Parse(balanceText.text);
        // When the balance is short, nothing changes and no cards are dealt.
        if (balance >= anteValue)  
        {
            AddToDictionary();
            balance -= anteValue;
            balanceText.text = string.Format("{0}", balance);
            anteButton.interactable = false;
            anteSlider.interactable = false;
            mainGameButtons.gameObject.SetActive(true); 
            // Must run before the sprite lookups below, which read pickedCards as keys; a key
            // missing from the table throws.
            OpenPlayerCards();
            playerHandRender1.sprite = combosSprites[pickedCards[0]];
            playerHandRender2.sprite = combosSprites[pickedCards[1]];
            playerHandRender3.sprite = combosSprites[pickedCards[2]];
            playerHandRender4.sprite = combosSprites[pickedCards[3]];
            playerHandRender5.sprite = combosSprites[pickedCards[4]];
            dillerHandRender.sprite = combosSprites[pickedCards[5]];  
            choiceButton1.interactable = true;
            choiceButton2.interactable = true;
            choiceButton3.interactable = true;
            choiceButton4.interactable = true;
            choiceButton5.interactable = true;
            // Clearing lets the next Ante call AddToDictionary again without duplicate-key errors.
            combosSprites.Clear();
        }      
    }

    /// <summary>
    /// Draws random cards into pickedCards while any slot still holds "not", writing slots in order
    /// from 0; a card already present is logged and redrawn, so the six cards are distinct. If no
    /// slot holds "not", nothing is drawn and the existing cards are returned.
    /// </summary>
    string[] OpenPlayerCards()
    {
        int j = 0;
        while (IsComboExists("not", pickedCards))
        {
           // Unity's integer Random.Range excludes the upper bound, giving rank indices 0 to 12
           // and suit indices 0 to 3.
           randomCard = Random.Range(0, 13);
           randomSuit = Random.Range(0, 4);
           combo = cards[randomCard] + "-" + suit[randomSuit];
           if (IsComboExists(combo, pickedCards))
                {
                Debug.Log("Povtor2:" + combo);
                    continue;
                }
           else
                {
                    pickedCards[j] = combo;
                    j++;
                }    
        }
        return pickedCards;
    }

    /// <summary>
    /// Linear search by string equality; used both to find empty "not" slots and to reject repeated
    /// cards.
    /// </summary>
    private bool IsComboExists(string combo, string[] array)
    {
        foreach (var element in array)
        {
            if (element == combo)
            { return true; }
        }
        return false;
    }
}
