using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class: Storage keeps static state. Each test runs in a fresh temporary current folder.
public class StorageTests : IDisposable
{
    private readonly string previous = Directory.GetCurrentDirectory();
    private readonly string folder = Directory.CreateTempSubdirectory().FullName;

    public StorageTests()
    {
        Directory.SetCurrentDirectory(folder);
    }

    public void Dispose()
    {
        Directory.SetCurrentDirectory(previous);
        Directory.Delete(folder, true);
    }

    [Fact]
    public void ActivationPasswordIsKeptOnTheDataDrive()
    {
        string directory = storage.Storage.getDirectory();
        string passFile = directory + "\\Boot.bin";
        Assert.Contains(DriveInfo.GetDrives(), d => d.DriveType == DriveType.Fixed && directory == d.Name + "kitchencolor\\Boot");
        try
        {
            Assert.False(storage.Storage.isExists());
            Assert.Equal("", storage.Storage.getPass());
            storage.Storage.setPass("4711-pass");
            Assert.True(storage.Storage.isExists());
            Assert.Equal("4711-pass", storage.Storage.getPass());
            Assert.NotEqual("", storage.Storage.getStartDate());
        }
        finally
        {
            File.Delete(passFile);
        }
    }

    [Fact]
    public void TrialRecordCountsDaysDown()
    {
        Assert.Equal("", storage.Storage.getStartDate());
        storage.Storage.setStartDate();
        Assert.Equal(DateTime.Now.ToShortDateString(), storage.Storage.getStartDate());
        Assert.Equal("365", storage.Storage.getCounterDate());

        string tenDaysBack = DateTime.Now.AddDays(-10).ToShortDateString();
        storage.Storage.setStartDate(tenDaysBack + ",365");
        storage.Storage.setStartDate();
        Assert.Equal(tenDaysBack, storage.Storage.getStartDate());
        storage.Storage.setCounterDown();
        Assert.Equal("355", storage.Storage.getCounterDate());
        Assert.Equal(tenDaysBack, storage.Storage.getStartDate());
    }

    [Fact]
    public void SystemNumberSumsFinishedBlocksOfTheDeviceId()
    {
        SystemInfo.deviceUniqueIdentifier = "12ab-c9Z34xy";
        // digits 1 2 26 25 1 9 2 3 4 4 3: blocks 12262 + 51923, the unfinished 443 left out
        Assert.Equal("64185", storage.Encryptor.calcSystemNumber());
    }

    [Fact]
    public void ActivationCodeFromSystemNumber()
    {
        Assert.Equal("2177147", storage.Encryptor.calcCode("12"));
    }

    [Fact]
    public void StartedComponentShowsTheActivationCode()
    {
        storage component = new storage();
        component.largetext = new Text();
        component.calcSystemNumber = "12";
        typeof(storage).GetMethod("Start", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(component, null);
        Assert.Equal("2177147", component.largetext.text);
    }
}
