using System;
using System.IO;
using GalneRia.License;
using Xunit;

public class RestrictionTests
{
    // Read before each test's first call, so that the records go to the tests' own folder.
    readonly string folder = Path.Combine(User.Config, "ABTO", "GalneRia");

    [Fact]
    public void Check_CountsOpenings_AndEndsAtTheDateOrCount_ThenClear()
    {
        string record = Path.Combine(folder, "open.crypt.GalneRia.restriction");
        Assert.True(Restriction.Create("open.crypt", DateTime.Now.AddHours(-1), DateTime.Now.AddMinutes(-1), 0));
        Assert.True(File.Exists(record));

        Assert.True(Restriction.Check("open.crypt", DateTime.Now.AddDays(1)));
        Assert.False(Restriction.Check("open.crypt", DateTime.Now.AddMinutes(-1)));
        // Two openings so far: the third is within a maximum of 3, the fourth is not.
        Assert.True(Restriction.Check("open.crypt", 3));
        Assert.False(Restriction.Check("open.crypt", 3));

        Assert.True(Restriction.Clear("open.crypt"));
        Assert.False(File.Exists(record));
        Assert.False(Restriction.Check("open.crypt", 3));
    }

    [Fact]
    public void Check_IsFalse_WhenTheStoredDatesWereTamperedWith()
    {
        Restriction.Create("ahead.crypt", DateTime.Now.AddHours(-1), DateTime.Now.AddDays(1), 0);
        Assert.True(File.Exists(Path.Combine(folder, "ahead.crypt.GalneRia.restriction")));
        Assert.False(Restriction.Check("ahead.crypt", 10));

        Restriction.Create("before.crypt", DateTime.Now, DateTime.Now.AddHours(-1), 0);
        Assert.False(Restriction.Check("before.crypt", 10));
    }
}
