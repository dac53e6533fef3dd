/*
 * Drives a Table through typed commands as a player would, then checks the balance, the card names
 * shown, which objects are visible and what can still be clicked. Each test gets a new Table, and
 * the constructor first empties the clock's queue and resets the static dealt cards that the
 * checks compare against. Balances start from 1000 and an ante of 10; the tests expect slider
 * positions 1, 2 and 3 to give antes of 25, 50 and 100.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// AnteButtonScript.pickedCards is static and the stand-in's clock is shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit builds a new instance for each test, so each one gets its own Table and runs this
/// constructor.
/// </summary>
public class GameTests
{
    Table table = new Table();

    /// <summary>
    /// Sixty seconds outlasts the five- and seven-second restarts that the tests below wait for.
    /// </summary>
    public GameTests()
    {
        // Runs what earlier tests left on the clock, then starts the game afresh, as a new start of Unity does.
        MonoBehaviour.AdvanceClock(60);
        // Six entries, as many as ante deals: five for the player and one for the dealer's fifth
        // place.
        AnteButtonScript.pickedCards = new[] { "not", "not", "not", "not", "not", "not" };
    }

    string[] Player => table.playerHandRenders.Select(render => render.sprite.name).ToArray();
    string[] Dealer => table.dillerHandRenders.Select(render => render.sprite.name).ToArray();

    [Fact]
    public void SliderChoosesTheAnte()
    {
        // Position 2 gives an ante of 50; position 4 is out of range and card 0 is no command, so
        // both return false and leave the ante alone.
        Assert.True(table.Command("slider 2"));
        Assert.Equal("50", table.anteCurrentValueText.text);
        Assert.False(table.Command("slider 4"));
        Assert.False(table.Command("card 0"));
        Assert.Equal("50", table.anteCurrentValueText.text);
    }

    [Fact]
    public void AntePaysAndDealsSixDifferentCards()
    {
        table.Command("slider 1");
        table.Command("ante");
        Assert.Equal("975", table.balanceText.text);
        // Slider 1 makes the ante 25, so 1000 less 25 is 975; pickedCards lists the player's five
        // cards, then the one dealer card shown.
        Assert.Equal(AnteButtonScript.pickedCards, Player.Append(Dealer[4]));
        Assert.Equal(6, AnteButtonScript.pickedCards.Distinct().Count());
        Assert.All(Dealer.Take(4), card => Assert.Equal("back", card));
        Assert.False(table.anteSlider.interactable);
    }

    [Fact]
    public void AnteWithTooSmallABalanceChangesNothing()
    {
        // Below the ante of 10, so ante is refused: no cards are dealt and the main buttons stay
        // hidden.
        table.balanceText.text = "5";
        table.Command("ante");
        Assert.Equal("5", table.balanceText.text);
        Assert.All(Player, card => Assert.Equal("back", card));
        Assert.False(table.mainGameButtons.activeSelf);
    }

    [Fact]
    public void CardIsChosenAndUnchosen()
    {
        table.Command("card 1");
        Assert.False(table.counters[0].gameObject.activeSelf);
        table.Command("ante");
        table.Command("card 1");
        table.Command("card 2");
        // Choosing card 2 dropped card 1, and choosing card 1 again drops card 2; choosing the
        // chosen card once more clears it.
        table.Command("card 1");
        Assert.True(table.counters[0].gameObject.activeSelf);
        Assert.False(table.counters[1].gameObject.activeSelf);
        table.Command("card 1");
        Assert.False(table.counters[0].gameObject.activeSelf);
    }

    [Fact]
    public void SwapReplacesTheChosenCard()
    {
        table.Command("ante");
        string[] dealt = AnteButtonScript.pickedCards.ToArray();
        // With no card chosen, swap costs nothing and changes no card, so the balance stays 990.
        table.Command("swap");
        Assert.Equal("990", table.balanceText.text);
        Assert.Equal(dealt.Take(5), Player);
        table.Command("card 3");
        table.Command("swap");
        // One chosen card costs one ante, 990 less 10 is 980; its new card is none of the six
        // dealt.
        Assert.Equal("980", table.balanceText.text);
        Assert.DoesNotContain(Player[2], dealt);
        Assert.Equal(AnteButtonScript.pickedCards.Take(5), Player);
        Assert.Equal(new[] { 0, 1, 3, 4 }.Select(i => dealt[i]), new[] { 0, 1, 3, 4 }.Select(i => Player[i]));
        Assert.False(table.swapButton.interactable);
    }

    [Fact]
    public void SwapAllReplacesAllFive()
    {
        table.Command("ante");
        string[] dealt = AnteButtonScript.pickedCards.ToArray();
        table.Command("swapall");
        // Swapping all five also costs one ante, 990 less 10 is 980, and keeps the dealer's shown
        // card as the sixth entry.
        Assert.Equal("980", table.balanceText.text);
        Assert.Empty(Player.Intersect(dealt));
        Assert.Equal(AnteButtonScript.pickedCards, Player.Append(dealt[5]));
        Assert.Equal(5, Player.Distinct().Count());
    }

    [Fact]
    public void PassShowsNewDealerCardsEachRoundAndStartsOverAfterFiveSeconds()
    {
        string[] earlier = null;
        for (int round = 0; round < 2; round++)
        {
            // Ante 100 each round, lost on pass, so two rounds leave 1000 less 200, which is 800.
            table.Command("slider 3");
            table.Command("ante");
            table.Command("pass");
            string[] others = Dealer.Take(4).ToArray();
            Assert.Equal(10, others.Concat(AnteButtonScript.pickedCards).Distinct().Count());
            Assert.NotEqual(earlier, others);
            earlier = others;
            // At four seconds the dealer's hand still shows; at five the round has reset every
            // card to back and the ante to 10.
            table.Command("wait 4");
            Assert.NotEqual("back", Dealer[0]);
            table.Command("wait 1");
            Assert.All(Dealer.Concat(Player), card => Assert.Equal("back", card));
            Assert.Equal("10", table.anteCurrentValueText.text);
        }
        Assert.Equal("800", table.balanceText.text);
    }

    [Fact]
    public void BetPaysTwoAntesRanksBothHandsAndStartsOverAfterSevenSeconds()
    {
        table.Command("ante");
        table.Command("bet");
        Assert.Equal(10, Dealer.Concat(Player).Distinct().Count());
        Assert.DoesNotContain("back", Dealer);
        // Bet pays two more antes, so 1000 less 10 less 20 is 970; any win comes in whole
        // multiples of 30, three antes.
        int won = int.Parse(table.balanceText.text) - 970;
        Assert.Equal(0, won % 30);
        Assert.Equal(won > 0, table.winText.gameObject.activeSelf);
        Assert.Equal(won == 0, table.loseText.gameObject.activeSelf);
        table.Command("wait 6");
        Assert.NotEqual("back", Dealer[0]);
        table.Command("wait 1");
        Assert.All(Dealer, card => Assert.Equal("back", card));
        Assert.False(table.winText.gameObject.activeSelf || table.loseText.gameObject.activeSelf);
    }

    [Fact]
    public void ExitQuits()
    {
        table.Command("exit");
        Assert.True(Application.quitRequested);
    }

    /// <summary>
    /// Mixed suits, no pair and no run: a hand with no combination, used as the dealer's hand in
    /// most rows.
    /// </summary>
    const string Nothing = "2-diamonds 4-spades 7-diamonds 9-clubs J-diamonds";

    // A won bet leaves 1000 less the ante, less two antes, plus three antes times the rate of the player's hand.
    [Theory]
    [InlineData("10-hearts J-hearts Q-hearts K-hearts A-hearts", Nothing, 100)]
    [InlineData("5-spades 6-spades 7-spades 8-spades 9-spades", Nothing, 50)]
    [InlineData("3-clubs 3-diamonds 3-hearts 3-spades 8-hearts", Nothing, 20)]
    [InlineData("5-clubs 5-diamonds 5-hearts K-spades K-clubs", Nothing, 7)]
    [InlineData("2-hearts 5-hearts 8-hearts J-hearts K-hearts", Nothing, 5)]
    [InlineData("4-clubs 5-diamonds 6-hearts 7-spades 8-clubs", Nothing, 4)]
    [InlineData("Q-clubs Q-diamonds Q-hearts 3-spades 8-diamonds", Nothing, 3)]
    [InlineData("6-clubs 6-diamonds 10-hearts 10-spades 3-hearts", Nothing, 2)]
    [InlineData("8-clubs 8-diamonds 3-hearts 5-spades Q-hearts", Nothing, 1)]
    [InlineData("A-clubs K-diamonds 3-hearts 5-spades 8-hearts", Nothing, 1)]
    [InlineData("8-clubs 8-diamonds 3-hearts 5-spades Q-hearts", "4-clubs 4-hearts 9-spades 9-diamonds 2-clubs", 0)]
    [InlineData("8-clubs 8-diamonds 3-hearts 5-spades Q-hearts", "4-clubs 4-hearts 6-spades 9-diamonds K-clubs", 1)]
    [InlineData("4-clubs 4-hearts 6-spades 9-diamonds K-clubs", "8-clubs 8-diamonds 3-hearts 5-spades Q-hearts", 0)]
    [InlineData("6-clubs 6-diamonds 10-hearts 10-spades 3-hearts", "4-clubs 4-hearts 9-spades 9-diamonds K-clubs", 2)]
    [InlineData("Q-clubs Q-diamonds Q-hearts 3-spades 8-diamonds", "5-clubs 5-hearts 5-spades 9-diamonds K-clubs", 3)]
    [InlineData("5-clubs 5-diamonds 5-hearts K-spades K-clubs", "4-clubs 4-hearts 4-spades A-diamonds A-clubs", 7)]
    [InlineData("3-clubs 3-diamonds 3-hearts 3-spades 8-hearts", "2-clubs 2-hearts 2-spades 2-diamonds K-clubs", 20)]
    public void BetPaysByTheRanksOfTheHands(string player, string dealer, int rate)
    {
        // Ante 10 first, so bet starts from 990 and leaves 970 before any winnings.
        table.Command("ante");
        string[] dealerCards = dealer.Split(' ');
        // Puts the row's hands in place: pickedCards gets the player's five and the dealer's fifth
        // card, and the private pickedDillerCards gets the dealer's other four.
        AnteButtonScript.pickedCards = player.Split(' ').Append(dealerCards[4]).ToArray();
        typeof(BetScript).GetField("pickedDillerCards", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(table.betScript, dealerCards.Take(4).ToArray());
        table.Command("bet");
        // A royal flush at rate 100 gives 970 plus 3000, 3970; a pair of eights against two pairs
        // gives rate 0, leaving 970.
        Assert.Equal((970 + 30 * rate).ToString(), table.balanceText.text);
        Assert.Equal(rate > 0, table.winText.gameObject.activeSelf);
    }
}
