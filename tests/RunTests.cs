using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tests.Game;

namespace Tests
{
    public class RunTests
    {
        /// <summary>
        /// Places the first obstacle prefab 5 units ahead in the runner's lane. At the starting
        /// speed of 20 units a second, 0.5 s covers 10 units, enough to reach it.
        /// </summary>
        static void HitObstacle()
        {
            Vector3 p = Player.transform.position;
            Place(Spawner.Obstacles[0], p.x, p.z + 5);
            Host.Run(0.5f);
        }

        /// <summary>
        /// Counts obstacles, containers, pillars, bikes and coins whose z lies beyond the runner's
        /// z plus distance. A distance of -1000 counts nearly all of them.
        /// </summary>
        static int Ahead(float distance)
        {
            float z = Player.transform.position.z + distance;
            return new[] { "obstacles", "Container", "Pillar", "Bike", "coins" }
                .Sum(tag => GameObject.FindGameObjectsWithTag(tag).Count(go => go.transform.position.z > z));
        }

        [Fact]
        public void ARunCollectsCoinsAndKeysAndEndsOnAHit()
        {
            Open();
            // 8.1 s takes the scene past the splash. VibrationOnOff then stores 1, which is why
            // the hit further down vibrates.
            Host.Run(8.1f);
            Click("Player", "VibrationOnOff");
            Assert.Equal(1, PlayerPrefs.GetInt(SharedPreferences.vibrationCheck));
            StartRun();
            // DestroyCoins clears the laid coins, so only the coin placed below is counted.
            Click("gamemanager", "DestroyCoins");
            GameObject runner = Player;
            Assert.True(runner.GetComponent<PlayerMove>().enabled);
            float z = runner.transform.position.z;
            Host.Run(1f);
            // The runner starts at 20 units a second, and LeftCube keeps the runner's z.
            Assert.Equal(z + 20, runner.transform.position.z, 1);
            Assert.Equal(runner.transform.position.z, Host.Find("LeftCube").transform.position.z);

            // The coin 5 units ahead and the key 10 units ahead both lie inside the next second's
            // 20 units, so one of each is collected.
            Place(Spawner.Coins[0], 0.8f, runner.transform.position.z + 5);
            Place(Spawner.key, 0.8f, runner.transform.position.z + 10);
            Host.Run(1f);
            Assert.Equal(1, PlayerPrefs.GetInt(SharedPreferences.existingCoins));
            Assert.Equal("1", Get<Text>("CoinsText").text);
            Assert.Equal("1", Get<Text>("KeysText").text);
            Assert.True(int.Parse(Get<Text>("ScoreText").text) > 0);

            HitObstacle();
            Assert.Equal("Death_01", State(runner));
            Assert.False(runner.GetComponent<PlayerMove>().enabled);
            Assert.False(Spawner.enabled);
            // On death the last one-shot is PlayerHit, and Handheld.Vibrate has counted one call
            // because vibration was switched on above.
            Assert.Equal("PlayerHit", Get<SoundManager>("SoundManager").mainAudioSource.oneShots.Last().Key.name);
            Assert.Equal(1, Handheld.vibrations);
            Host.Run(2.1f);
            Assert.True(Shown("GameOverMenu"));
            // Social.ReportScore adds each score to its board's list, so the saved high score must
            // be among the reported ones.
            Assert.True(PlayerPrefs.GetInt(SharedPreferences.highScore) > 0);
            Assert.Contains(PlayerPrefs.GetInt(SharedPreferences.highScore), Social.scores["leaderboard.highscore"]);
            NoErrors();
        }

        [Fact]
        public void AHitWhileMountedCostsTheHorse()
        {
            Open();
            Host.Run(0.1f);
            StartRun();
            Click("gamemanager", "DestroyCoins");
            GameObject runner = Player;
            // Obstacles[3] placed ahead mounts the runner: a seventh child, the horse_rider state,
            // a collider twice as tall and the HorseRide music.
            Place(Spawner.Obstacles[3], 0.8f, runner.transform.position.z + 5);
            Host.Run(0.5f);
            Assert.Equal(7, runner.transform.childCount);
            Assert.Equal("horse_rider", State(runner));
            Assert.Equal(7f, runner.GetComponent<BoxCollider>().size.y);
            Assert.Equal("HorseRide", Get<SoundManager>("SoundManager").secondaryAudioSource.clip.name);

            // A hit while mounted drops the horse instead of ending the run: one child fewer, the
            // Run state, a half-height collider, the HorseHit sound and the ride music stopped.
            // The runner then keeps moving for 2.5 s with no game over.
            HitObstacle();
            Assert.Equal(6, runner.transform.childCount);
            Assert.Equal("Run", State(runner));
            Assert.Equal(3.5f, runner.GetComponent<BoxCollider>().size.y);
            Assert.Equal("HorseHit", Get<SoundManager>("SoundManager").mainAudioSource.oneShots.Last().Key.name);
            Assert.False(Get<SoundManager>("SoundManager").secondaryAudioSource.isPlaying);
            float z = runner.transform.position.z;
            Host.Run(2.5f);
            Assert.False(Shown("GameOverMenu"));
            Assert.True(runner.transform.position.z > z + 10);

            // A crossing car takes the horse too, and the next hit ends the run.
            Place(Spawner.Obstacles[3], 0.8f, runner.transform.position.z + 5);
            Host.Run(0.5f);
            Assert.Equal("horse_rider", State(runner));
            // Moving the crossing car to 4 units ahead makes it meet the mounted runner. Child 6,
            // the seventh, is then inactive.
            GameObject.FindGameObjectWithTag("CrossingCarLeft").transform.position = runner.transform.position + new Vector3(0, 0, 4);
            Host.Run(0.5f);
            Assert.False(runner.transform.GetChild(6).gameObject.activeSelf);
            HitObstacle();
            Assert.Equal("Death_01", State(runner));
            NoErrors();
        }

        [Fact]
        public void SpeedRisesInTiers()
        {
            Open();
            Host.Run(0.1f);
            StartRun();
            PlayerMove move = Player.GetComponent<PlayerMove>();
            foreach (var tier in new[] { (130f, 23f), (250f, 26f) })
            {
                // Setting timeToIncreaseSpeed past a tier is expected to raise the speed: 130
                // gives 23 units a second and 250 gives 26, each measured over one second.
                move.timeToIncreaseSpeed = tier.Item1;
                float z = Player.transform.position.z;
                Host.Run(1f);
                Assert.Equal(z + tier.Item2, Player.transform.position.z, 1);
            }
        }

        [Fact]
        public void EverySecondGameOverTriesAnAd()
        {
            Open();
            Host.Run(0.1f);
            // Two runs each end on a hit and wait 2.1 s for the game over menu. The counter
            // reaches 2, and only one ad call is logged.
            for (int run = 0; run < 2; run++)
            {
                StartRun();
                HitObstacle();
                Host.Run(2.1f);
            }
            Assert.Equal(2, PlayerPrefs.GetInt("GameOverCounter"));
            Assert.Single(Host.Log, line => line == "*** CALLING AD ***");
            // Either ad network may serve the ad.
            Assert.True(Logged("AdMob: interstitial admob-interstitial-android shown") || Logged("Unity Ads: showing video"));
            NoErrors();
        }

        [Fact]
        public void LanesChangeOneStepAndTheRunnerJumps()
        {
            Open();
            Host.Run(0.1f);
            Transform runner = Player.transform;
            // One left press moves the runner from the 0.8 centre lane to -1.2, a step of 2. One
            // right press brings it back to 0.8 and no further.
            Host.Press(KeyCode.LeftArrow);
            Host.Run(0.5f);
            Assert.Equal(-1.2f, runner.position.x, 3);
            Assert.True(Logged("Center --> Left"));
            Host.Press(KeyCode.RightArrow);
            Host.Run(0.5f);
            Assert.Equal(0.8f, runner.position.x, 3);

            // Space lifts the runner above y 1 within 0.2 s and plays jump_pose. After one more
            // second it is back at y 0.
            Host.Press(KeyCode.Space);
            Host.Run(0.2f);
            Assert.True(runner.position.y > 1f);
            Assert.True(Player.GetComponent<Animation>().IsPlaying("jump_pose"));
            Host.Run(1f);
            Assert.Equal(0f, runner.position.y);
        }

        [Fact]
        public void StreetLaysCoinsWavesKeysAndClearsLanes()
        {
            Open();
            Host.Run(0.1f);
            // Before a run there are no coins, and five street patches lie 100 units apart, from 0
            // to 400.
            Assert.Empty(GameObject.FindGameObjectsWithTag("coins"));
            Assert.Equal(new[] { 0f, 100f, 200f, 300f, 400f }, GameObject.FindGameObjectsWithTag("patch").Select(p => p.transform.position.z));

            // A key trigger turns a coin into a key further on.
            GameObject coin = Place(Spawner.Coins[0], 0.8f, 150);
            Place(Spawner.key, 0.8f, 150);
            Host.Step();
            // A destroyed object tests false here, so after one step the coin is gone and a key
            // stands 10 units further on, at z 160.
            Assert.False(coin);
            Assert.Contains(GameObject.FindGameObjectsWithTag("Key"), key => key.transform.position.z == 160);
            // The pillar lane's trigger clears an obstacle dropped in it.
            GameObject obstacle = Place(Spawner.Obstacles[0], -2.5f, 200);
            Host.Step();
            // x -2.5 is the pillar lane, and the obstacle dropped there is gone after one step.
            Assert.False(obstacle);

            StartRun(waves: true);
            Assert.Equal(5, GameObject.FindGameObjectsWithTag("patch").Length);
            // With waves allowed, 15 coins are laid within the first 50 units.
            Assert.Equal(15, GameObject.FindGameObjectsWithTag("coins").Count(c => c.transform.position.z <= 50));
            Click("gamemanager", "DestroyCoins");
            // After DestroyCoins nothing lies more than 40 units ahead at 2.3 s, and the first
            // wave has appeared by 2.5 s.
            Host.Run(2.3f);
            Assert.Equal(0, Ahead(40));
            Host.Run(0.2f);
            Assert.True(Ahead(40) > 0);
            int wave = Ahead(-1000);
            Host.Run(2.5f);
            // The total is not expected to grow over 2.5 s, nor over the 6 s below with the
            // spawner off.
            Assert.True(Ahead(-1000) <= wave);
            Spawner.enabled = false;
            int before = Ahead(-1000);
            Host.Run(6f);
            Assert.True(Ahead(-1000) <= before);

            // Wave after wave, every obstacle made is placed ahead, and a pair may mix two kinds.
            Spawner.enabled = true;
            Spawner.allowSpawningObstacles = true;
            // A 0.05 s interval produces many waves within one second.
            Spawner.spawnInterval = 0.05f;
            Host.Run(1f);
            GameObject[] made = new[] { "obstacles", "Container", "Pillar", "Bike" }.SelectMany(GameObject.FindGameObjectsWithTag).ToArray();
            // No obstacle is made closer than z 40, and at least one z position holds two
            // different tags.
            Assert.DoesNotContain(made, o => o.transform.position.z < 40);
            Assert.Contains(made.GroupBy(o => o.transform.position.z), wave => wave.Select(o => o.tag).Distinct().Count() == 2);
            NoErrors();
        }

        [Fact]
        public void TheCrossingCarGoesByItsTriggerAndCatchesTheRunner()
        {
            Open();
            Host.Run(0.1f);
            StartRun();
            // Putting the runner at z 290 sets off the crossing car's trigger. Within 0.8 s the
            // car has moved right of x -12, and one second later it has hit the runner and stopped
            // its movement.
            Player.transform.position = new Vector3(0.8f, 0, 290);
            GameObject car = GameObject.FindGameObjectWithTag("CrossingCarLeft");
            Host.Run(0.8f);
            Assert.True(car.transform.position.x > -12);
            Host.Run(1f);
            Assert.True(Player.GetComponent<Animator>().GetBool("isHit"));
            Assert.False(Player.GetComponent<PlayerMove>().enabled);
            NoErrors();
        }

        [Fact]
        public void PauseResumeWithTheCounterAndBackToTheMenu()
        {
            Open();
            Host.Run(6f);
            StartRun();
            Host.Run(1f);
            Click("gamemanager", "PauseMenu");
            Assert.True(Shown("PauseMenu"));
            Assert.False(Shown("GameView"));
            float z = Player.transform.position.z;
            string score = Get<Text>("ScoreText").text;
            Host.Run(1f);
            // While paused, both the position and the score stay the same over a second.
            Assert.Equal(z, Player.transform.position.z);
            Assert.Equal(score, Get<Text>("ScoreText").text);

            Click("gamemanager", "Resume");
            // Resume shows a 3 s count: 3 at first, 2 after 1.05 s, and the counter hidden with
            // movement back on after 3.05 s.
            Assert.Equal("3", Get<Text>("CounterText").text);
            Host.Run(1.05f);
            Assert.Equal("2", Get<Text>("CounterText").text);
            Host.Run(2f);
            Assert.False(Shown("Counter"));
            Assert.True(Player.GetComponent<PlayerMove>().enabled);
            Host.Run(0.5f);
            Assert.NotEqual(score, Get<Text>("ScoreText").text);

            Host.Press(KeyCode.Escape);
            // A key press only shows as Input.GetKeyDown once a frame begins, so one step is run
            // before the pause menu is checked.
            Host.Step();
            Assert.True(Shown("PauseMenu"));

            // The log length is noted before leaving, so only lines written afterwards are
            // searched for the hidden banner.
            int logged = Host.Log.Count;
            Click("gamemanager", "pMainMenu");
            Host.Run(0.1f);
            Assert.True(Shown("MainMenu"));
            Assert.False(Shown("PauseMenu"));
            // Back at the menu the runner is at the start, (0.8, 0, 0), the police car drives
            // again near z 10, and the lowest patch is at z 500.
            Assert.Equal(new Vector3(0.8f, 0, 0), Player.transform.position);
            Assert.True(Get<LeftPolice>("PoliceCar").enabled);
            Assert.InRange(Host.Find("PoliceCar").transform.position.z, 10f, 11f);
            Assert.Equal(500f, GameObject.FindGameObjectsWithTag("patch").Min(p => p.transform.position.z));
            Assert.Contains(Host.Log.Skip(logged), line => line.EndsWith("visible=False"));
            NoErrors();
        }

        [Fact]
        public void PlayRunsTheChosenCharacterAgainAfterTheMenu()
        {
            Open();
            Host.Run(0.1f);
            Menu("Characters");
            Click("Characters", "MainMenu");
            Host.Run(1.4f);
            StartRun();
            for (int run = 0; run < 2; run++)
            {
                // Two rounds of run, pause and menu keep the same Player1 clone and start a fresh
                // run each time, with the camera 10 units behind.
                Assert.Equal("Player1(Clone)", Player.name);
                Assert.False(Shown("MainMenu"));
                Host.Run(1f);
                Assert.True(Player.transform.position.z > 20);
                Assert.Equal(Player.transform.position.z - 10, Host.Find("Main Camera").transform.position.z, 1);
                Host.Press(KeyCode.Escape);
                Host.Step();
                Assert.True(Shown("PauseMenu"));
                Click("gamemanager", "pMainMenu");
                Host.Run(0.1f);
                StartRun();
            }
            NoErrors();
        }

        [Fact]
        public void ResumeEnablesTheChosenControls()
        {
            Open();
            Host.Run(0.1f);
            StartRun();
            // controlCheck 1 is read on resume: ButtonsControl is enabled and Swipe4 is disabled.
            PlayerPrefs.SetInt(SharedPreferences.controlCheck, 1);
            Click("gamemanager", "PauseMenu");
            Click("gamemanager", "Resume");
            Assert.True(Player.GetComponent<ButtonsControl>().enabled);
            Assert.False(Player.GetComponent<Swipe4>().enabled);
        }

        [Fact]
        public void RewardedVideoRevivesOrGivesFreeCoins()
        {
            Open();
            Host.Run(0.1f);
            StartRun();
            HitObstacle();
            Host.Run(2.1f);
            AdsManager ads = Get<AdsManager>("AdsManager");
            // The Revive video hides the game over menu and shows the game view. After the 3 s
            // count the runner moves and both spawner switches are on.
            Assert.True(ads.ShowUnityAds("Revive"));
            Assert.False(Shown("GameOverMenu"));
            Assert.True(Shown("GameView"));
            Host.Run(3.1f);
            Assert.True(Player.GetComponent<PlayerMove>().enabled);
            Assert.True(Spawner.enabled && Spawner.allowSpawningObstacles);

            PlayerPrefs.SetInt(SharedPreferences.existingCoins, 50);
            // FreeCoins adds 10, so 50 becomes 60.
            Assert.True(ads.ShowUnityAds("FreeCoins"));
            Assert.Equal(60, PlayerPrefs.GetInt(SharedPreferences.existingCoins));
            NoErrors();
        }

        [Fact]
        public void AdNetworksFallBackOnEachOther()
        {
            Open();
            Host.Run(0.1f);
            AdsManager ads = Get<AdsManager>("AdsManager");
            // With the default settings, the first call logs that Chartboost is unavailable and
            // shows AdMob, and the second call shows Chartboost.
            ads.ShowAds();
            Assert.True(Logged("Chartboost not available, Trying AdMob."));
            Assert.True(Logged("AdMob: interstitial admob-interstitial-android shown"));
            ads.ShowAds();
            Assert.True(Logged("Chartboost: interstitial shown at Default"));

            // With defaultAdNetwork set to 0, the log shows AdMob unavailable and a try of
            // Chartboost. More games fails on the first call and succeeds after one step.
            PlayerPrefs.SetInt(CoreData.defaultAdNetwork, 0);
            ads.ShowAds();
            Assert.True(Logged("AdMob not available, Trying Chartboost."));
            Assert.False(ads.ShowMoreGames());
            Host.Step();
            Assert.True(ads.ShowMoreGames());

            // Showing the banner logs visible=True, and hiding it makes visible=False the last log
            // line.
            Assert.True(ads.ShowAdmobBanner());
            Assert.True(Logged("visible=True"));
            ads.HideAdmobBannaer();
            Assert.EndsWith("visible=False", Host.Log.Last());

            // A banner asked for before it has loaded is destroyed and replaced; the new one shows once loaded.
            ads.DestroyAdmobBanner();
            // Two requests before the banner has loaded both fail, leaving two destroyed lines in
            // the log. After one step the banner shows.
            Assert.False(ads.ShowAdmobBanner());
            Assert.False(ads.ShowAdmobBanner());
            Assert.Equal(2, Host.Log.Count(line => line.StartsWith("AdMob: banner") && line.EndsWith("destroyed")));
            Host.Step();
            Assert.True(ads.ShowAdmobBanner());
            NoErrors();
        }
    }
}
