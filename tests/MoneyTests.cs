/*
 * Checks that Money_Manager shows the saved Player_Money and that Increase_Money updates the label
 * and the preference together.
 */
using UnityEngine;
using Xunit;

public class MoneyTests : SceneTest {
    [Fact]
    public void ShowsSavedMoneyAndAddsEarnings() {
        PlayerPrefs.SetInt("Player_Money", 150);
        Money_Manager mm = Money();
        Run(0.1f);
        Assert.Equal("150", mm.T_Player_Money.text);
        mm.Increase_Money(50);
        Assert.Equal("200", mm.T_Player_Money.text);
        Assert.Equal(200, PlayerPrefs.GetInt("Player_Money", 0));
    }
}
