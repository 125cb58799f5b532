/*
 * Checks that a friend's picture and name saved through UserProfileImageManager come back after a
 * restart on the same data folder and are shown in the friend request window. It also checks that
 * a failed download leaves nothing cached. The first test saves, restarts on EngineLoop.DataDir
 * and reads back. The second test only inspects the log and the cache.
 */
using UnityEngine;
using Xunit;

public class ProfileImageTests
{
	[Fact]
	public void A_saved_picture_is_read_back_from_the_cache_and_shown_in_the_friend_window()
	{
		TestGame.Start();
		var images = UserProfileImageManager.GetInstance();
		var picture = new Texture2D(3, 2);
		Assert.False(images.IsHaveProfile("friend7"));
		images.SaveProfile("friend7", picture);
		images.SaveFriendName("friend7", "Ann");
		// The picture is kept as a non-empty PlayerPrefs string whose key joins the record prefix
		// and the friend id.
		Assert.True(PlayerPrefs.GetString("UserProfileImageRecordPre-friend7").Length > 0);

		// Restarting on the same folder makes the reads below come from the saved records.
		TestGame.Start(EngineLoop.DataDir);
		images = UserProfileImageManager.GetInstance();
		Texture2D back = images.GetProfile("friend7");
		Assert.Equal(3, back.width);
		Assert.Equal(2, back.height);
		Assert.Equal(picture.EncodeToPNG(), back.EncodeToPNG());
		// An id with nothing saved gives null for the picture and "..." for the name.
		Assert.Null(images.GetProfile("friend8"));
		Assert.Equal("...", images.GetFriendNameById("friend8"));

		MessageWindow.GetInstance().ShowFriendAppRequest("friend7", images.GetFriendNameById("friend7"), "hi", 1);
		// The window is built over these frames before its label and texture are read.
		TestGame.Run("frames 60");
		Assert.Equal("Ann", SavedRecords.Text("FriendAppRequestWindow(Clone)/FriendName-Label"));
		var shown = Commands.Find("FriendAppRequestWindow(Clone)/FriendProfile-Texture").GetComponent(typeof(UITexture)) as UITexture;
		Assert.Equal(picture.EncodeToPNG(), ((Texture2D)shown.material.mainTexture).EncodeToPNG());
	}

	[Fact]
	public void A_request_that_fails_caches_nothing()
	{
		TestGame.Start();
		// A relative address: the request fails at once, without any network.
		UserProfileImageManager.GetInstance().RequestProfileByURL("friend9", "no-such-picture.png");
		Assert.DoesNotContain("error in the game", TestGame.Run("frames 5"));
		Assert.Contains(EngineLoop.Log, l => l.StartsWith("MY_UserProfileImageManager RequestProfileByURLCo  www error == ") && !l.EndsWith("== "));
		Assert.False(UserProfileImageManager.GetInstance().IsHaveProfile("friend9"));
	}
}
