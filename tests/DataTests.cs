/*
 * Sets the language, a DLC1 flag and the last map id, saves, reloads, and checks that each value
 * comes back, so SaveCurrentData and Reload make a round trip.
 */
using UnityEngine;
using Xunit;

public class DataTests : TestGame
{
    [Fact]
    public void SavedSettingsAreReadBackAfterARestart()
    {
        DataManager.LoadDataOnDLC.Language = "EN";
        DataManager.LoadDataOnDLC.DLC1[20] = 1;
        DataManager.LoadData.LastMapId = 110;
        DataManager.SaveCurrentData();
        DataManager.Reload();
        Assert.Equal("EN", DataManager.LoadDataOnDLC.Language);
        Assert.Equal(1, DataManager.LoadDataOnDLC.DLC1[20]);
        Assert.Equal(110, DataManager.LoadData.LastMapId);
    }
}
