/*
 * Settles one poker round against a dealer. Bet builds a lookup from 'rank-suit' keys to sprites
 * and draws four unique dealer cards. It takes the player's five cards and the dealer's fifth from
 * the static AnteButtonScript.pickedCards, shows all ten cards, charges twice the ante and ranks
 * both hands. The hand checks run from strongest to weakest, and each returns an out bonus that
 * only breaks ties between hands of the same rate. A win pays three times the ante times the
 * hand's multiplier, while a loss keeps the charge. Restart runs seven seconds later and resets
 * the table and the shared pick arrays, which the next round's draw depends on.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BetScript : MonoBehaviour
{
    /// <summary>
    /// One sprite per card, set from the scene; AddToDictionary maps each one to its 'rank-suit'
    /// key.
    /// </summary>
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
    /// Ten card slots, five per side, filled in hand order by Bet and set back to face-down sprites
    /// by Restart.
    /// </summary>
    public SpriteRenderer dillerHandRender1;
    public SpriteRenderer dillerHandRender2;
    public SpriteRenderer dillerHandRender3;
    public SpriteRenderer dillerHandRender4;
    public SpriteRenderer dillerHandRender5;
    public SpriteRenderer playerHandRender1;
    public SpriteRenderer playerHandRender2;
    public SpriteRenderer playerHandRender3;
    public SpriteRenderer playerHandRender4;
    public SpriteRenderer playerHandRender5;

    /// <summary>
    /// Rank and suit names that OpenDillerCards joins into keys such as 'Q-hearts', the same form
    /// used by combosSprites and both hand arrays.
    /// </summary>
    private string[] cards = new string[] { "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K", "A" };
    private string[] suit = new string[] { "clubs", "diamonds", "hearts", "spades" };
    /// <summary>
    /// Scratch indexes for the last random draw; Random.Range excludes its upper bound, so they
    /// stay within 0–12 and 0–3.
    /// </summary>
    private int randomCard;
    private int randomSuit;

    /// <summary>
    /// Maps 'rank-suit' keys to sprites; rebuilt at the start of every Bet and cleared at its end.
    /// </summary>
    private Dictionary<string, Sprite> combosSprites = new Dictionary<string, Sprite>();
    /// <summary>
    /// Rank strength on a 1–13 scale (2 is 1, A is 13), used only by isPair; the other checks use
    /// BubbleSort's 2–14 scale.
    /// </summary>
    private Dictionary<string, int> cardsValue = new Dictionary<string, int>() { { "2", 1 }, { "3", 2 }, { "4", 3 }, { "5", 4 }, { "6", 5 }, { "7", 6 }, { "8", 7 }, { "9", 8 }, { "10", 9 }, { "J", 10 }, { "Q", 11 }, { "K", 12 }, { "A", 13 } };

    /// <summary>
    /// 'not' marks an empty slot; Bet overwrites all five entries of each hand before any sprite
    /// lookup.
    /// </summary>
    public string[] playerHand = new string[] { "not", "not", "not", "not", "not" };
    public string[] dillerHand = new string[] { "not", "not", "not", "not", "not" };
    public int anteValue;
    /// <summary>
    /// Ante amounts indexed by the slider's value, so the slider must yield whole numbers 0–3; a
    /// value of 2 gives an ante of 50.
    /// </summary>
    public int[] anteSliderMarkers = new int[]{ 10, 25, 50, 100};
    public Slider anteSlider;

    /// <summary>
    /// Not carried between rounds: Bet reparses it from balanceText, so the text is the real store
    /// and must hold a plain integer for int.Parse.
    /// </summary>
    public int balance;
    public Text balanceText;
    public Text winText;
    public Text loseText;

    public GameObject mainGameButtons;
    public GameObject startGameButtons;
    public Sprite startSpritePlayer;
    public Sprite startSpriteDiller;

    /// <summary>
    /// The dealer's four drawn cards; OpenDillerCards fills them from index 0 only while a 'not'
    /// slot remains, so all four must be 'not' before Bet.
    /// </summary>
    private string[] pickedDillerCards = new string[] { "not", "not", "not", "not" };
    private string combo = "combo";

    public SpriteRenderer counter1;
    public SpriteRenderer counter2;
    public SpriteRenderer counter3;
    public SpriteRenderer counter4;
    public SpriteRenderer counter5;

    public Button choiceButton1;
    public Button choiceButton2;
    public Button choiceButton3;
    public Button choiceButton4;
    public Button choiceButton5;

    public Button anteButton;
    public Button swapButton;
    public Button swapAllButton;

    /// <summary>
    /// Tie-break values written through the out parameters of the hand checks and compared only
    /// when both hands reach the same rate.
    /// </summary>
    public int playerBonus;
    public int dillerBonus;


    /// <summary>
    /// Registers all 52 sprites under keys that match the strings drawn by OpenDillerCards; a key
    /// spelled differently here makes Bet's lookups throw KeyNotFoundException.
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
    /// <summary>
    /// Plays out a round in a fixed order: sprites are registered before the lookups, the dealer
    /// draw sees the player's cards to avoid duplicates, and the dictionary clear comes last.
    /// </summary>
    public void Bet ()
    {
        AddToDictionary();
        // The draw excludes every entry of AnteButtonScript.pickedCards, including index 5, so no
        // card appears twice on the table.
        OpenDillerCards();
        playerHand[0] = AnteButtonScript.pickedCards[0];
        playerHand[1] = AnteButtonScript.pickedCards[1];
        playerHand[2] = AnteButtonScript.pickedCards[2];
        playerHand[3] = AnteButtonScript.pickedCards[3];
        playerHand[4] = AnteButtonScript.pickedCards[4];
        dillerHand[0] = pickedDillerCards[0];
        dillerHand[1] = pickedDillerCards[1];
        dillerHand[2] = pickedDillerCards[2];
        dillerHand[3] = pickedDillerCards[3];
        // The dealer's fifth card is the sixth shared pick, not a fresh draw.
        dillerHand[4] = AnteButtonScript.pickedCards[5];

        // Each lookup throws if a slot still holds 'not', so all six shared picks must be set
        // before Bet runs.
        playerHandRender1.sprite = combosSprites[playerHand[0]];
        playerHandRender2.sprite = combosSprites[playerHand[1]];
        playerHandRender3.sprite = combosSprites[playerHand[2]];
        playerHandRender4.sprite = combosSprites[playerHand[3]];
        playerHandRender5.sprite = combosSprites[playerHand[4]];

        dillerHandRender1.sprite = combosSprites[dillerHand[0]];
        dillerHandRender2.sprite = combosSprites[dillerHand[1]];
        dillerHandRender3.sprite = combosSprites[dillerHand[2]];
        dillerHandRender4.sprite = combosSprites[dillerHand[3]];
        dillerHandRender5.sprite = combosSprites[dillerHand[4]];

        // The cast truncates toward zero; for example, a slider value of 1 gives
        // anteSliderMarkers[1], which is 25.
        anteValue = anteSliderMarkers[(int)anteSlider.value];
        balance = int.Parse(balanceText.text);
        int playerBonusRate = 0;
        int dillerBonusRate = 0;
        // Twice the ante is charged up front: an ante of 25 takes 50 now, and a loss refunds
        // nothing.
        balance -= 2 * anteValue;
        balanceText.text = string.Format("{0}", balance);
        // Payout multiplier for the player's hand; the out bonus from each check matters only when
        // the rates tie.
        int playerComboRate;

        // Checks run strongest first, so each later check may assume the stronger ones failed; for
        // example, isPair would also match a full house and runs only after it is ruled out. Each
        // failed check sets its out bonus to 0, so a low or nothing hand ends with bonus 0.
        if (isRoyalFlush(playerHand))
        {
            playerBonusRate = 10;
            playerComboRate = 100;
        } else if (isStraightFlush(playerHand, out playerBonus))
        {
            playerBonusRate = 9;
            playerComboRate = 50;
        } else if (isFour(playerHand, out playerBonus))
        {
            playerBonusRate = 8;
            playerComboRate = 20;
        } else if (isFullHouse(playerHand, out playerBonus))
        {
            playerBonusRate = 7;
            playerComboRate = 7;
        } else if (isFlush(playerHand, out playerBonus))
        {
            playerBonusRate = 6;
            playerComboRate = 5;
        } else if (isStraight(playerHand, out playerBonus))
        {
            playerBonusRate = 5;
            playerComboRate = 4;
        } else if (isTriple(playerHand, out playerBonus))
        {
            playerBonusRate = 4;
            playerComboRate = 3;
        } else if (isTwoPair(playerHand, out playerBonus))
        {
            playerBonusRate = 3;
            playerComboRate = 2;
        } else if (isPair(playerHand, out playerBonus))
        {
            playerBonusRate = 2;
            playerComboRate = 1;
        } else if (isLow(playerHand))
        {
            playerBonusRate = 1;
            playerComboRate = 1;
        }
        else
        {
            playerBonusRate = 0;
            playerComboRate = 1;
        }

        // The same ladder runs for the dealer, without multipliers, because the dealer's hand
        // never pays out.
        if (isRoyalFlush(dillerHand))
        {
            dillerBonusRate = 10;
        } else if (isStraightFlush(dillerHand, out dillerBonus))
        {
            dillerBonusRate = 9;
        } else if (isFour(dillerHand, out dillerBonus))
        {
            dillerBonusRate = 8;
        } else if (isFullHouse(dillerHand, out dillerBonus))
        {
            dillerBonusRate = 7;
        } else if (isFlush(dillerHand, out dillerBonus))
        {
            dillerBonusRate = 6;
        } else if (isStraight(dillerHand, out dillerBonus))
        {
            dillerBonusRate = 5;
        } else if (isTriple(dillerHand, out dillerBonus))
        {
            dillerBonusRate = 4;
        } else if (isTwoPair(dillerHand, out dillerBonus))
        {
            dillerBonusRate = 3;
        } else if (isPair(dillerHand, out dillerBonus))
        {
            dillerBonusRate = 2;
        }else if (isLow(dillerHand))
        {
            dillerBonusRate = 1;
        } else
        {
            dillerBonusRate = 0;
        }

        // The higher rate wins outright; equal rates fall through to the bonus comparison.
        if (playerBonusRate > dillerBonusRate)
        {
            // Payout is 3 × ante × multiplier on top of the 2 × ante already taken; for example,
            // ante 10 with a flush is −20 then +150, a net gain of 130.
            balance = balance + 3 * (anteValue * playerComboRate);
            balanceText.text = string.Format("{0}", balance);
            winText.gameObject.SetActive(true);
        } else if (playerBonusRate < dillerBonusRate)
        {
            loseText.gameObject.SetActive(true);
        } else if (playerBonusRate + playerBonus > dillerBonusRate + dillerBonus)
        {
            // This branch is reached only with equal rates, so it compares bonuses alone, and the
            // player must be strictly higher; for example, a pair of 9s (bonus 8) beats a pair of
            // 7s (bonus 6).
            balance = balance + 3 * (anteValue * playerComboRate);
            balanceText.text = string.Format("{0}", balance);
            winText.gameObject.SetActive(true);
        } else
        {
            // Equal bonuses land here, including every low-against-low and nothing-against-nothing
            // tie where both bonuses are 0, so the dealer wins each exact tie.
            loseText.gameObject.SetActive(true);
        }

        // Restart is looked up by name, so renaming it breaks the reset; until it runs, the result
        // stays shown and the main buttons stay hidden.
        Invoke("Restart", 7f);

        mainGameButtons.gameObject.SetActive(false);
        counter1.gameObject.SetActive(false);
        counter2.gameObject.SetActive(false);
        counter3.gameObject.SetActive(false);
        counter4.gameObject.SetActive(false);
        counter5.gameObject.SetActive(false);

        choiceButton1.interactable = false;
        choiceButton2.interactable = false;
        choiceButton3.interactable = false;
        choiceButton4.interactable = false;
        choiceButton5.interactable = false;

        // Must stay last: the next Bet's AddToDictionary calls Dictionary.Add, which throws if a
        // key is already present.
        combosSprites.Clear();


    }

    /// <summary>
    /// Tests each suit for its exact 10-to-A set by membership, so the order of cards in the hand
    /// does not matter.
    /// </summary>
    private bool isRoyalFlush (string[] hand)
    {
        if (IsComboExists("10-clubs", hand) && IsComboExists("J-clubs", hand) && IsComboExists("Q-clubs", hand) && IsComboExists("K-clubs", hand) && IsComboExists("A-clubs", hand))
        {
            return true;
        }
        else if (IsComboExists("10-diamonds", hand) && IsComboExists("J-diamonds", hand) && IsComboExists("Q-diamonds", hand) && IsComboExists("K-diamonds", hand) && IsComboExists("A-diamonds", hand))
        {
            return true;
        } else if (IsComboExists("10-hearts", hand) && IsComboExists("J-hearts", hand) && IsComboExists("Q-hearts", hand) && IsComboExists("K-hearts", hand) && IsComboExists("A-hearts", hand))
        {
            return true;
        } else if (IsComboExists("10-spades", hand) && IsComboExists("J-spades", hand) && IsComboExists("Q-spades", hand) && IsComboExists("K-spades", hand) && IsComboExists("A-spades", hand))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Splits each key, requires every suit to match the first, then requires the sorted ranks to
    /// climb by exactly one. Ace counts only as 14, so 10-J-Q-K-A passes and A-2-3-4-5 does not.
    /// The bonus is the top rank; for example, 5 to 9 of hearts gives 9.
    /// </summary>
    private bool isStraightFlush (string[] hand, out int bonus)
    {
        bonus = 0;
        // Clones keep Bet's hand arrays unchanged while the entries are split.
        string[] ranks = (string[])hand.Clone();
        string[] suits = (string[])hand.Clone();
        for (int i = 0; i < 5; i++)
        {
            var tempArray = ranks[i].Split('-');
            ranks[i] = tempArray[0];
            suits[i] = tempArray[1];
        }
        int[] bubbleSortArray = BubbleSort(ranks);
        for (int i = 1; i < 5; i++)
        {
            if (suits[0] != suits[i])
            {
                return false;
            }
        }
        for (int i = 0; i < 4; i++)
        {
            if (bubbleSortArray[i] + 1 != bubbleSortArray[i + 1])
            {
                return false;
            }
        }
        bonus = bubbleSortArray[4];
        return true;

    }

    /// <summary>
    /// Counts how many cards share each card's rank, and a count of exactly 4 qualifies. The bonus
    /// is the middle sorted value, which always belongs to the four: both 7,7,7,7,K and K,7,7,7,7
    /// sort to [7,7,7,7,13], and index 2 is 7.
    /// </summary>
    private bool isFour (string[] hand, out int bonus)
    {
        bonus = 0;
        string[] ranks = (string[])hand.Clone();
        for (int i = 0; i < 5; i++)
        {
            var tempArray = ranks[i].Split('-');
            ranks[i] = tempArray[0];
        }
        int[] bubbleSortArray = BubbleSort(ranks);
        for (int i = 0; i < 5; i++)
        {
            int counter = 0;
            for (int j = 0; j < 5; j++)
            {
                if (ranks[i] == ranks[j])
                {
                    counter++;
                }
            }
            if (counter == 4)
            {
                bonus = bubbleSortArray[2];
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Needs one rank appearing exactly twice and another appearing exactly three times. The middle
    /// sorted value is always the triple's rank; for example, 3,3,9,9,9 and 9,9,9,3,3 both give a
    /// bonus of 9.
    /// </summary>
    private bool isFullHouse (string[] hand, out int bonus)
    {
        bonus = 0;
        string[] ranks = (string[])hand.Clone();
        for (int i = 0; i < 5; i++)
        {
            var tempArray = ranks[i].Split('-');
            ranks[i] = tempArray[0];
        }
        int[] bubbleSortArray = BubbleSort(ranks);
        // The sub-checks' bonuses are discarded; the bonus comes from the sorted middle value
        // instead.
        if (isPair(hand, out _) && isTriple(hand, out _))
        {
            bonus = bubbleSortArray[2];
            return true;
        }
        return false;
    }
    /// <summary>
    /// Only compares suits, because single-suit runs are already caught by isStraightFlush. The
    /// bonus is the highest rank on the 2–14 scale, so an ace-high flush gives 14.
    /// </summary>
    private bool isFlush (string[] hand, out int bonus)
    {
        string[] suits = (string[])hand.Clone();
        string[] ranks = (string[])hand.Clone();
        for (int i = 0; i < 5; i++)
        {
            var tempArray = suits[i].Split('-');
            suits[i] = tempArray[1];
            ranks[i] = tempArray[0];
        }
        int[] bubbleSortArray = BubbleSort(ranks);

        for (int i = 1; i < 5; i++)
        {
            if (suits[0] != suits[i])
            {
                bonus = 0;
                return false;
            }
        }
        bonus = bubbleSortArray[4];
        return true;
    }
    /// <summary>
    /// Sorts the ranks, then requires each one to be exactly one above the previous, so any
    /// repeated rank breaks the run. The bonus is the top card: 6-7-8-9-10 gives 10, while
    /// A-2-3-4-5 sorts to [2,3,4,5,14] and fails.
    /// </summary>
    private bool isStraight (string[] hand, out int bonus)
    {
        string[] ranks = (string[])hand.Clone();
        for (int i = 0; i < 5; i++)
        {
            var tempArray = ranks[i].Split('-');
            ranks[i] = tempArray[0];
        }
        int[] bubbleSortArray = BubbleSort(ranks);
        for (int i = 0; i < 4; i++)
        {
            if (bubbleSortArray[i] + 1 != bubbleSortArray[i + 1])
            {
                bonus = 0;
                return false;
            }
        }
        bonus = bubbleSortArray[4];
        return true;
    }
    /// <summary>
    /// A rank counted exactly three times qualifies, so four of a kind (count 4) does not. The
    /// bonus is the middle sorted value, which always lies inside the triple; for example,
    /// 2,J,J,J,A gives 11.
    /// </summary>
    private bool isTriple (string[] hand, out int bonus)
    {
        bonus = 0;
        string[] ranks = (string[])hand.Clone();
        for (int i = 0; i < 5; i++)
        {
            var tempArray = ranks[i].Split('-');
            ranks[i] = tempArray[0];
        }
        int[] bubbleSortArray = BubbleSort(ranks);
        for (int i = 0; i < 5; i++)
        {
            int counter = 0;
            for (int j = 0; j < 5; j++)
            {
                if (ranks[i] == ranks[j])
                {
                    counter++;
                }
            }
            if (counter == 3)
            {
                bonus = bubbleSortArray[2];
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Counts cards, not ranks, whose rank appears exactly twice: one pair contributes 2 cards and
    /// two pairs contribute 4, so reaching 3 proves a second pair. The bonus is sorted index 3,
    /// which is always the higher pair: 2,2,5,5,K gives [2,2,5,5,13] and 5, and 3,5,5,9,9 gives 9.
    /// </summary>
    private bool isTwoPair (string[] hand, out int bonus)
    {
        bonus = 0;
        string[] ranks = (string[])hand.Clone();
        for (int i = 0; i < 5; i++)
        {
            var tempArray = ranks[i].Split('-');
            ranks[i] = tempArray[0];
        }
        int[] bubbleSortArray = BubbleSort(ranks);
        int twoTimesCounter = 0;
        for (int i = 0; i < 5; i++)
        {
            int counter = 0;
            for (int j = 0; j < 5; j++)
            {
                if (ranks[i] == ranks[j])
                {
                    counter++;
                }
            }
        
            if (counter == 2)
            {
                twoTimesCounter++;
            }
            // Checked after each card, so the method returns as soon as the third paired card is
            // seen.
            if (twoTimesCounter == 3)
            {
                bonus = bubbleSortArray[3];
                return true;
            }



        }
        return false;
    }
    /// <summary>
    /// Returns on the first card whose rank appears exactly twice, so a triple or four does not
    /// count. Unlike the other checks, the bonus comes from cardsValue, so a pair of queens gives
    /// 11 rather than 12.
    /// </summary>
    private bool isPair (string[] hand, out int bonus)
    {
        bonus = 0;
        string[] ranks = (string[])hand.Clone();
        for (int i = 0; i < 5; i++)
        {
            var tempArray = ranks[i].Split('-');
            ranks[i] = tempArray[0];
        }
        for (int i = 0; i < 5; i++)
        {
            int counter = 0;
            for (int j = 0; j < 5; j++)
            {
                if (ranks[i] == ranks[j])
                {
                    counter++;
                }
            }
            if (counter == 2)
            {
                bonus = cardsValue[ranks[i]];
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// True when the ranks include both a king and an ace in any suits; Bet reaches it only after
    /// every paired or ranked check has failed.
    /// </summary>
    private bool isLow (string[] hand)
    {
        string[] ranks = (string[])hand.Clone();
        for (int i = 0; i < 5; i++)
        {
            var tempArray = ranks[i].Split('-');
            ranks[i] = tempArray[0];
        }
        if (IsComboExists("K", ranks) && IsComboExists("A", ranks))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Draws a random rank and suit until no 'not' slot is left, filling slots from index 0. A draw
    /// already in the dealer's list or in AnteButtonScript.pickedCards is logged and retried, and i
    /// advances only on an accepted draw. Bet ignores the return value and reads the field.
    /// </summary>
    private string[] OpenDillerCards()
    {
        int i = 0;

        while (IsComboExists("not", pickedDillerCards))
        {
            
            randomCard = Random.Range(0, 13);
            randomSuit = Random.Range(0, 4);
            combo = cards[randomCard] + "-" + suit[randomSuit];

            if (IsComboExists(combo, pickedDillerCards) || IsComboExists(combo, AnteButtonScript.pickedCards))
            {
                Debug.Log("Povtor1:" + combo);
            }
            else
            {
                pickedDillerCards[i] = combo;
                
                i++;
                
            }
        }
        
        return pickedDillerCards;
    }

    /// <summary>
    /// Exact string match by linear search; also used with bare ranks in isLow and with 'not' to
    /// detect empty slots.
    /// </summary>
    private bool IsComboExists(string combo, string[] array)
    {
        foreach (var v in array)
        {
            if (v == combo)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Maps rank strings to numbers (J 11, Q 12, K 13, A 14, others parsed) and sorts them in
    /// ascending order. The result has five slots, so at most five ranks fit, and any other
    /// non-numeric rank makes int.Parse throw. For example, K,2,10,A,5 becomes [13,2,10,14,5] and
    /// then [2,5,10,13,14].
    /// </summary>
    private int[] BubbleSort(string[] arr)
    {
        int[] sortedArr = new int[] { 1, 2, 3, 4, 5 };
        for (int i = 0; i < arr.Length; i++)
        {
            if (arr[i] == "J")
            {
                sortedArr[i] = 11;
            } else if (arr[i] == "Q")
            {
                sortedArr[i] = 12;
            } else if (arr[i] == "K")
            {
                sortedArr[i] = 13;
            } else if (arr[i] == "A")
            {
                sortedArr[i] = 14;
            }
            else
            {
                sortedArr[i] = int.Parse(arr[i]);
            }
        }

            // Each outer pass moves the largest remaining value to the end, so five passes are
            // enough for five items.
            for (int i = 0; i < arr.Length; i++)
            {
                for (int j = 0; j < arr.Length - 1; j++)
                {
                    if (sortedArr[j] > sortedArr[j + 1])
                    {
                        int temp = sortedArr[j];
                        sortedArr[j] = sortedArr[j + 1];
                        sortedArr[j + 1] = temp;
                    }
                }
            }
        return sortedArr;
    }

    /// <summary>
    /// Called by name from Bet's Invoke after seven seconds. It turns the cards face-down,
    /// re-enables the ante and swap controls, and sets the slider back to the smallest ante, 10.
    /// </summary>
    private void Restart()
    {
        anteButton.interactable = true;
        anteSlider.interactable = true;
        anteSlider.value = 0;

        dillerHandRender1.sprite = startSpriteDiller;
        dillerHandRender2.sprite = startSpriteDiller;
        dillerHandRender3.sprite = startSpriteDiller;
        dillerHandRender4.sprite = startSpriteDiller;
        dillerHandRender5.sprite = startSpriteDiller;

        playerHandRender1.sprite = startSpritePlayer;
        playerHandRender2.sprite = startSpritePlayer;
        playerHandRender3.sprite = startSpritePlayer;
        playerHandRender4.sprite = startSpritePlayer;
        playerHandRender5.sprite = startSpritePlayer;

        swapButton.interactable = true;
        swapAllButton.interactable = true;

        // Six slots, matching Bet's reads of indexes 0–5; the 'not' values let the next dealer
        // draw refill its four slots.
        AnteButtonScript.pickedCards = new string[] { "not", "not", "not", "not", "not", "not" };
        pickedDillerCards = new string[] { "not", "not", "not", "not" };
        loseText.gameObject.SetActive(false);
        winText.gameObject.SetActive(false);


    }
}
