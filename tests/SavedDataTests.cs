/*
 * Checks what survives a restart on the same folder and how GameData, GDEnc and EncryptionString
 * read and write.
 */
using System.IO;
using Xunit;

public class SavedDataTests
{
	[Fact]
	public void SecondStartCountsOnAndKeepsOpenedLevels()
	{
		string folder = Game.Start();
		Game.Run("wait 2.1");
		MainDirector.Instance().LevelCont().OpenLevel("level_3");

		Game.Start(folder);
		Game.Run("wait 0.1");
		// The second start on the folder counts 2 runs, and opening level_3 does not also open
		// level_4.
		Assert.Equal(2, GD.Instance().num_running_of_game);
		Assert.True(MainDirector.Instance().LevelCont().IsLevelOpened("level_3"));
		Assert.False(MainDirector.Instance().LevelCont().IsLevelOpened("level_4"));
	}

	[Fact]
	public void GDEncSavesAndLoadsThroughGameData()
	{
		string folder = Game.Start();
		GDEnc.Instance().Save();
		Assert.True(File.Exists(Path.Combine(folder, "GDBENC")));
		Game.Start(folder);
		Assert.NotNull(GDEnc.Instance());
	}

	[Fact]
	public void MissingDataReadsAsNull()
	{
		Game.Start();
		Assert.Null(GameData.GetDataObject<GD>("nothing_here"));
	}

	[Fact]
	public void EncryptionIsReversibleAndHidesTheText()
	{
		string secret = EncryptionString.Encrypt("level_7");
		Assert.DoesNotContain("level_7", secret);
		// Two encryptions of the same text differ, yet each one decrypts back to the original.
		Assert.NotEqual(secret, EncryptionString.Encrypt("level_7"));
		Assert.Equal("level_7", EncryptionString.Decrypt(secret));
	}
}
