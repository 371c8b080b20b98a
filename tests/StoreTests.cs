/*
 * Tests the gun store. Store() saves the money in PlayerPrefs, builds Gun_Selection with three
 * guns costing 0, 100 and 300 of which only the first is owned, and runs one frame. Purchases
 * persist as baught_ plus the index, and the chosen gun persists as Weapon_Type. Gun_Selection
 * reads both back on start.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StoreTests : SceneTest {
    static Gun_Selection Store(int money) {
        PlayerPrefs.SetInt("Player_Money", money);
        Gun_Selection store = Add<Gun_Selection>();
        store.Guns = new List<GameObject> { Obj("Pistol"), Obj("Rifle"), Obj("Sniper") };
        store.Costs = new List<int> { 0, 100, 300 };
        store.IsBought = new List<bool> { true, false, false };
        store.T_Money = Label();
        store.T_Cost = Label();
        store.Button_Select = Obj("Select");
        store.Button_Using = Obj("Using");
        store.Button_Buy = Obj("Buy");
        Run(0.1f);
        return store;
    }

    [Fact]
    public void BrowsingWrapsAroundAndShowsOnlyTheCurrentGun() {
        // Owned gun 0 shows no buy button. Gun 1 is unowned, so its cost and the buy button appear
        // and only that gun is shown.
        Gun_Selection store = Store(0);
        Assert.Equal("0", store.T_Money.text);
        Assert.False(store.Button_Buy.activeSelf);
        store.Next_Gun();
        Assert.Equal("Cost : $100", store.T_Cost.text);
        Assert.True(store.T_Cost.gameObject.activeSelf);
        Assert.True(store.Button_Buy.activeSelf);
        Assert.False(store.Guns[0].activeSelf);
        Assert.True(store.Guns[1].activeSelf);
        // Next from the last gun wraps to 0, and Previous from 0 wraps to 2, the count minus one.
        store.Next_Gun();
        store.Next_Gun();
        Assert.Equal(0, store.Current_Gun);
        store.Previous_Gun();
        Assert.Equal(2, store.Current_Gun);
        Assert.True(store.Guns[2].activeSelf);
        Assert.False(store.Guns[0].activeSelf);
    }

    [Fact]
    public void BuyingTakesTheMoneyAndSelectingSavesTheGun() {
        // 150 covers the cost of 100, so buying leaves 50 in both the label and the preference.
        Gun_Selection store = Store(150);
        store.Next_Gun();
        Assert.False(store.Button_Select.activeSelf);
        store.Buy();
        Assert.True(store.IsBought[1]);
        Assert.Equal("50", store.T_Money.text);
        Assert.Equal(50, PlayerPrefs.GetInt("Player_Money", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("baught_1", 0));
        Assert.False(store.Button_Buy.activeSelf);
        Assert.True(store.Button_Select.activeSelf);
        store.Select_Gun();
        Assert.Equal(1, PlayerPrefs.GetInt("Weapon_Type", 0));
        Assert.True(store.Button_Using.activeSelf);
        Assert.False(store.Button_Select.activeSelf);
    }

    [Fact]
    public void BuyingWithTooLittleMoneyChangesNothing() {
        // 50 is below the cost of 100, so Buy leaves ownership, money and the saved flag
        // unchanged.
        Gun_Selection store = Store(50);
        store.Next_Gun();
        store.Buy();
        Assert.False(store.IsBought[1]);
        Assert.Equal("50", store.T_Money.text);
        Assert.Equal(0, PlayerPrefs.GetInt("baught_1", 0));
        Assert.True(store.Button_Buy.activeSelf);
    }

    [Fact]
    public void SavedPurchasesAndTheGunInUseComeBack() {
        // The saved flags mark guns 1 and 2 as owned. Weapon_Type 2 opens the store on gun 2
        // showing Using, while gun 1, owned but not in use, shows Select.
        PlayerPrefs.SetInt("baught_1", 1);
        PlayerPrefs.SetInt("baught_2", 1);
        PlayerPrefs.SetInt("Weapon_Type", 2);
        Gun_Selection store = Store(0);
        Assert.True(store.IsBought[1]);
        Assert.True(store.IsBought[2]);
        Assert.Equal(2, store.Current_Gun);
        Assert.True(store.Button_Using.activeSelf);
        store.Previous_Gun();
        Assert.True(store.Button_Select.activeSelf);
    }

    [Fact]
    public void TheStoreOpensAndLeavesAndTheGunSpins() {
        // Time.timeScale is left at 0 as a pause would leave it. Load_Store sets it back to 1
        // before loading Store.
        Time.timeScale = 0;
        Add<Open_Store>().Load_Store();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Store", Application.loadedLevelName);
        Gun_Rotate gun = Add<Gun_Rotate>();
        Run(1);
        // After one second of frames, the spinning gun's yaw reads 310 to the nearest degree.
        Assert.Equal(310, gun.transform.eulerAngles.y, 0);
        // Load_Main_Menu loads the scene at build index 0.
        Store(0).Load_Main_Menu();
        Assert.Equal(0, Application.loadedLevel);
    }
}
