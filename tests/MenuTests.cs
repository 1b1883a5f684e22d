using System.Linq;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.Game;

namespace Tests
{
    public class MenuTests
    {
        [Fact]
        public void SplashHandsOverToTheMenuWithTheSavedSoundSetting()
        {
            Open();
            // This is written before the splash hands over, so the music should start muted: the
            // test expects volume 0 rather than the default.
            PlayerPrefs.SetInt(SharedPreferences.musicCheck, 0);
            // At 2.9 s the splash is still up and the logo has no sprite. By 3.9 s it has one, and
            // by 8.1 s both the splash and the fade panel are gone.
            Host.Run(2.9f);
            Assert.True(Shown("SplashScreen"));
            Assert.Null(Get<Image>("Logo").sprite);
            Host.Run(1f);
            Assert.NotNull(Get<Image>("Logo").sprite);
            Host.Run(4.2f);
            Assert.False(Shown("SplashScreen"));
            Assert.False(Shown("FadePanel"));
            AudioSource music = Get<SoundManager>("SoundManager").mainAudioSource;
            Assert.True(music.isPlaying);
            Assert.Equal("MainMenu", music.clip.name);
            Assert.Equal(0f, music.volume);
            // LocalUser.Authenticate sets authenticated and calls back true, so this shows that
            // sign-in was asked for during start-up.
            Assert.True(Social.localUser.authenticated);
            NoErrors();
        }

        [Fact]
        public void MusicSwitchesOnlyToANewTrackAndEffectsPlayAtTheirVolumes()
        {
            Open();
            Host.Run(0.1f);
            SoundManager sound = Get<SoundManager>("SoundManager");
            sound.PlayMainAudioBackgroundMusic(SoundManager.BackgroundMusicType.GAMEPLAY);
            Assert.Equal("GamePlay", sound.mainAudioSource.clip.name);
            Assert.True(sound.mainAudioSource.isPlaying && sound.mainAudioSource.loop);
            sound.mainAudioSource.Stop();
            // Asking again for the track that is already the clip does not restart it, even though
            // it was stopped. Only a different track switches and plays.
            sound.PlayMainAudioBackgroundMusic(SoundManager.BackgroundMusicType.GAMEPLAY);
            Assert.False(sound.mainAudioSource.isPlaying);

            // The bike ride type is expected to use the clip named HorseRide at half volume.
            sound.PlaySecondaryAudioBackgroundMusic(SoundManager.BackgroundMusicType.BIKE_RIDE);
            Assert.Equal("HorseRide", sound.secondaryAudioSource.clip.name);
            Assert.Equal(0.5f, sound.secondaryAudioSource.volume);
            sound.PlayEffect(SoundManager.EffectSoundType.COLLECT_CIGAR);
            // oneShots pairs each clip with its volume scale, so the last entry is the cigar
            // effect at 0.25.
            Assert.Equal(0.25f, sound.mainAudioSource.oneShots.Last().Value);

            // MuteSound toggles. The first call zeroes both sources and stores 0; the second
            // restores volume 1 and stores 1. Each GetInt default is the opposite of the expected
            // value, so a key that was never written fails the check.
            Click("SoundManager", "MuteSound");
            Assert.Equal(0f, sound.mainAudioSource.volume);
            Assert.Equal(0f, sound.secondaryAudioSource.volume);
            Assert.Equal(0, PlayerPrefs.GetInt(SharedPreferences.musicCheck, 1));
            Click("SoundManager", "MuteSound");
            Assert.Equal(1f, sound.mainAudioSource.volume);
            Assert.Equal(1, PlayerPrefs.GetInt(SharedPreferences.musicCheck, 0));
        }

        [Fact]
        public void MenuSceneryCyclesWalksAndDrives()
        {
            Open();
            Host.Run(0.1f);
            GameObject egg = Host.Find("Egg");
            float eggY = egg.transform.position.y;
            // These are the start states of the menu scenery right after the scene opens.
            Assert.Equal("Run 0", State(Host.Find("PoliceCar")));
            Assert.Equal("Walk", State(Host.Find("FarmerAndWheel")));
            Assert.Equal("Idle_SittingOnGround", State(Host.Find("Kid")));
            Assert.Equal("Idle_SittingOnGround", State(Host.Find("WranglerBrown")));
            bool smoked = false;
            // 160 steps is long enough for the smoke to show at least once. activeSelf is sampled
            // on every step so that a short puff is not missed.
            for (int i = 0; i < 160; i++)
            {
                Host.Step();
                smoked |= Host.Find("Smoke").activeSelf;
            }
            Assert.True(smoked);
            // Three seconds later the police car has stopped, its LeftPolice script is off and the
            // egg has moved.
            Host.Run(3f);
            Assert.Equal("Idle", State(Host.Find("PoliceCar")));
            Assert.False(Get<LeftPolice>("PoliceCar").enabled);
            Assert.NotEqual(eggY, egg.transform.position.y);

            // Later timings: a menu character dances, the farmer passes z 8.9 and then settles
            // between 8 and 8.2.
            Host.Run(5.3f);
            Assert.Equal("Idle_SexyDance", State(Host.Find("MenuCharacter1")));
            Assert.True(Host.Find("FarmerAndWheel").transform.position.z > 8.9f);
            Host.Run(10f);
            Assert.InRange(Host.Find("FarmerAndWheel").transform.position.z, 8f, 8.2f);
            Host.Run(15f);
            Assert.Equal("Idle_HandOnHips", State(Host.Find("Spectator")));

            // One smoking loop: between two puffs the smoke stays hidden 2.9 s or more (Smoking2,
            // then Smoking1 up to 1 s before its end).
            int hidden = 0, puffs = 0;
            for (int frame = 0; frame < 900; frame++)
            {
                Host.Step();
                if (!Host.Find("Smoke").activeSelf)
                    hidden++;
                else if (hidden > 0)
                {
                    puffs++;
                    Assert.True(hidden >= 170 || puffs == 1);
                    hidden = 0;
                }
            }
            // More than two puffs in 900 frames (15 s at 1/60 s) shows that the loop repeats.
            Assert.True(puffs > 2);
            NoErrors();
        }

        [Fact]
        public void ACharacterIsBoughtConfirmedAndSaved()
        {
            Open();
            PlayerPrefs.SetInt(SharedPreferences.existingCoins, 480);
            Host.Run(0.1f);
            AdsManager ads = Get<AdsManager>("AdsManager");
            // The FreeCoins video returns true and adds 10 coins, so 480 becomes 490, as checked
            // below.
            Assert.True(ads.ShowUnityAds("FreeCoins"));
            Menu("Characters");
            Assert.False(Shown("MainMenu"));
            Assert.True(Shown("CharacterSelection"));
            Transform cam = Host.Find("Main Camera").transform;
            Host.Run(1f);
            // After one second the camera has moved to the selection view.
            Assert.Equal(new Vector3(15, 3, -5), cam.position);
            Click("Characters", "Next");
            Host.Step();
            Assert.Equal("Oii", Get<Text>("CharacterName").text);
            Assert.Equal("Idle_SexyDance", State(Host.Find("Character2")));
            Assert.True(Host.Find("BuyButton").activeSelf);

            // 490 coins is short of the price, so Buy opens the coin prompt. A second free-coins
            // video brings the total to 500, and the next Buy spends all 500 and marks player2 as
            // owned.
            Click("Characters", "Buy");
            Assert.True(Host.Find("BuyCoinsPrompt").activeSelf);
            Assert.Equal(490, PlayerPrefs.GetInt(SharedPreferences.existingCoins));
            Assert.True(ads.ShowUnityAds("FreeCoins"));
            Click("Characters", "Buy");
            Assert.Equal(1, PlayerPrefs.GetInt(SharedPreferences.player2));
            Assert.Equal(0, PlayerPrefs.GetInt(SharedPreferences.existingCoins));
            Assert.False(Host.Find("BuyButton").activeSelf);

            GameObject old = Player;
            // Leaving selection applies the chosen character: a Player2 clone becomes the tagged
            // player, the old one is deactivated and the menu figure swaps. The main menu returns
            // between 1.2 s and 1.4 s later, with the camera back at its menu place.
            Click("Characters", "MainMenu");
            Assert.Equal("Player2(Clone)", Player.name);
            Assert.False(old.activeSelf);
            Assert.True(Host.Find("MenuCharacter2").activeSelf);
            Assert.False(Host.Find("MenuCharacter1").activeSelf);
            Host.Run(1.2f);
            Assert.False(Shown("MainMenu"));
            Host.Run(0.2f);
            Assert.True(Shown("MainMenu"));
            Assert.Equal(new Vector3(0.8f, 5, -10), cam.position);

            // select takes an index argument and stores it as the characterID.
            Click("Characters", "select", 3);
            Assert.Equal(3, PlayerPrefs.GetInt(SharedPreferences.characterID));
            NoErrors();
        }

        [Fact]
        public void SelectionStopsAtItsEndsAndKeepsLockedCharactersLocked()
        {
            Open();
            PlayerPrefs.SetInt(SharedPreferences.existingCoins, 499);
            Host.Run(0.1f);
            CharacterCreation creation = Get<CharacterCreation>("Characters");
            // Back at index 0 leaves the index at 0.
            Click("Characters", "Back");
            Assert.Equal(0, creation.selectionIndex);
            Assert.Equal("Howdy", Get<Text>("CharacterName").text);

            // With 499 coins, one short of 500, Buy only opens the prompt and changes nothing.
            Click("Characters", "Next");
            Click("Characters", "Buy");
            Assert.True(Host.Find("BuyCoinsPrompt").activeSelf);
            Assert.Equal(0, PlayerPrefs.GetInt(SharedPreferences.player2));
            Assert.Equal(499, PlayerPrefs.GetInt(SharedPreferences.existingCoins));

            GameObject old = Player;
            Click("Characters", "MainMenu");
            // A locked character is not applied on leaving, so the tagged player stays the same
            // object.
            Assert.Same(old, Player);

            // Twelve Next clicks from index 1 would pass the end, but the index stops at 11, the
            // last character.
            for (int i = 0; i < 12; i++)
                Click("Characters", "Next");
            Assert.Equal(11, creation.selectionIndex);
            Assert.Equal("Queen", Get<Text>("CharacterName").text);
            NoErrors();
        }

        [Fact]
        public void StoreOpensFromSelectionRegistersItsGoodsAndLeads()
        {
            Open();
            Host.Run(0.1f);
            // Opened from selection, the store shows Back but not Home, and its way out leads back
            // to selection.
            Click("Characters", "BuyCoins");
            Assert.True(Shown("Store"));
            Assert.False(Shown("CharacterSelection"));
            Assert.True(Host.Find("BackButton").activeSelf);
            Assert.False(Host.Find("HomeButton").activeSelf);
            // After one step the store has logged four registrations.
            Host.Step();
            Assert.Equal(4, Host.Log.Count(line => line.StartsWith("Soomla: registered")));

            Click("Characters", "BackToCharacterSelection");
            Assert.False(Shown("Store"));
            Assert.True(Shown("CharacterSelection"));
            // Opened from the main menu instead, the store's MainMenu leads back there.
            Menu("Store");
            Click("Store", "MainMenu");
            Assert.False(Shown("Store"));
            Assert.True(Shown("MainMenu"));
            NoErrors();
        }

        [Fact]
        public void GameModesSwitchTheOldFilmLook()
        {
            Open();
            Host.Run(0.1f);
            OldFilmEffect effect = Get<OldFilmEffect>("Main Camera");
            // OldMovie turns the camera's old film effect on and Default turns it off, without the
            // game modes panel having to be shown.
            Click("GameModes", "OldMovie");
            Assert.True(effect.enabled);
            Click("GameModes", "Default");
            Assert.False(effect.enabled);
            Menu("GameModes");
            Assert.True(Shown("GameModes"));
            Click("GameModes", "MainMenu");
            Assert.False(Shown("GameModes"));
            Assert.True(Shown("MainMenu"));
        }

        [Fact]
        public void CameraFollowsTheRunner()
        {
            Open();
            Host.Run(0.1f);
            // The camera keeps an offset of (0, 5, -10) from the runner, checked to one decimal
            // place.
            StartRun();
            Host.Run(1f);
            Vector3 runner = Player.transform.position;
            Vector3 cam = Host.Find("Main Camera").transform.position;
            Assert.Equal(runner.z - 10, cam.z, 1);
            Assert.Equal(runner.x, cam.x, 1);
            Assert.Equal(runner.y + 5, cam.y, 1);
        }

        [Fact]
        public void FacebookInitsSharesOnceAndInvites()
        {
            Open();
            Host.Run(0.1f);
            // The Facebook SDK is initialised within the first 0.1 s.
            Assert.True(FB.IsInitialized);
            Assert.True(Logged("Facebook: app activated"));
            Click("FBManager", "ShareFacebook");
            Assert.Equal(1, PlayerPrefs.GetInt(CoreData.sharedOnFb));
            // A second share still posts, as post_2, but only one success line is logged.
            // sharedOnFb was already set to 1 by the first share.
            Click("FBManager", "ShareFacebook");
            Assert.True(Logged("post_2"));
            Assert.Single(Host.Log, line => line.Contains("Share Successful"));
            Click("FBManager", "InviteFacebook");
            Assert.True(Logged("didComplete"));
            NoErrors();
        }

        [Fact]
        public void FpsLabelAndTestNotification()
        {
            Open();
            Host.Run(0.1f);
            Assert.StartsWith("FPS:", GUI.lastLabel);
            // InvariantCulture reads the decimal point the same way in any locale. With deltaTime
            // fixed at 1/60 s, the reading is expected to be 60.
            Assert.Equal(60f, float.Parse(GUI.lastLabel.Substring(4), System.Globalization.CultureInfo.InvariantCulture), 1);
            // GUI.Button returns true when its caption equals GUI.pressed, so the button fires on
            // the next step and the notification call is logged.
            Host.PressGui("Send Notification in 5 seconds");
            Host.Step();
            Assert.True(Logged("sendNotification(Test Name, Test Title, Test Label, 5)"));
        }
    }
}
