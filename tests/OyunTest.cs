/*
 * Builds the example's scene through Oyun.Sahne and steps Engine.Frame by hand, then checks
 * movement, firing, spawning, losing, winning and the level buttons through Engine.objects and
 * component fields. Each test calls Yukle first, then changes fields or input before stepping more
 * frames; at 0.02 s per frame, 50 frames are one second of game time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class OyunTest
{
    static GameObject Oyuncu => GameObject.FindGameObjectWithTag("Player");
    static GameObject[] Dusmanlar => Engine.objects.Where(o => o.CompareTag("dusman")).ToArray();

    static void Kare(int n)
    {
        for (; n > 0; n--)
            Engine.Frame();
    }

    // Loads the start's scene; dusmansiz removes the spawner and its first enemy.
    static void Yukle(bool dusmansiz = false)
    {
        Input.axes.Clear();
        Input.held.Clear();
        SceneManager.build = Oyun.Sahne;
        SceneManager.LoadScene("Bölüm1");
        // One frame builds the queued scene and runs the new scripts' Awake and Start before the
        // test touches them.
        Kare(1);
        if (dusmansiz)
            foreach (var o in Dusmanlar.Append(DusmanOlustur.instance.gameObject))
                Object.Destroy(o);
    }

    [Fact]
    public void HorizontalAxisMovesPlayerBySpeed()
    {
        Yukle(true);
        Input.axes["Horizontal"] = 1;
        Kare(1);
        // x is read after one frame so only the following 50 are measured: 50 × 0.02 s × speed 5 =
        // 5 units.
        var x = Oyuncu.transform.position.x;
        Kare(50);
        Assert.Equal(5f, Oyuncu.transform.position.x - x, 3);
    }

    [Fact]
    public void FireShootsOneBulletAlongAimThatExpires()
    {
        Yukle(true);
        Input.mousePosition = new Vector3(3, 4, 0);
        Input.held.Add("Fire1");
        Kare(2);
        var mermi = Engine.objects.Single(o => o.CompareTag("Mermi"));
        // (6, 8) points along the aim (3, 4) from the player at the origin, with length 10.
        Assert.Equal(new Vector2(6, 8), mermi.GetComponent<Rigidbody2D>().velocity);
        Assert.True(Oyuncu.GetComponent<Animator>().GetBool("Sıksın"));
        // The bullet is still there after 142 frames, about 2.84 s, and gone by 152, about 3.04 s.
        Kare(140);
        Assert.Contains(mermi, Engine.objects);
        Kare(10);
        Assert.DoesNotContain(mermi, Engine.objects);
    }

    [Fact]
    public void SpawnerPutsSpawnLimitEnemiesAwayFromPlayer()
    {
        Yukle();
        var olustur = DusmanOlustur.instance;
        // Zero on the template as well as on the enemy already present, because Object.Instantiate
        // copies component fields to each copy.
        olustur.prefabs[0].GetComponent<Dusman>().dusmanHizi = Dusmanlar[0].GetComponent<Dusman>().dusmanHizi = 0;
        Kare(1000);
        Assert.Equal(olustur.spawnLimit, Dusmanlar.Length);
        Assert.DoesNotContain(Dusmanlar, d => Vector3.Distance(d.transform.position, default) < olustur.minPlayerDistance);
    }

    [Fact]
    public void EnemyReachingPlayerEndsGame()
    {
        Yukle();
        DusmanOlustur.instance.spawnLimit = 1;
        var dusman = Dusmanlar[0];
        Kare(300);
        Assert.DoesNotContain(dusman, Engine.objects);
        Assert.True(Oyuncu.GetComponent<Hareket>().GameOverPanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ThirdBulletKillsEnemyScoresAndWins()
    {
        Yukle();
        DusmanOlustur.instance.spawnLimit = 1;
        var dusman = Dusmanlar[0];
        dusman.GetComponent<Dusman>().dusmanHizi = 0;
        Input.mousePosition = dusman.transform.position;
        for (int vurus = 1; vurus <= 3; vurus++)
        {
            Input.held.Add("Fire1");
            Kare(1);
            // The third hit is two bullets in one frame; the enemy scores once.
            if (vurus == 3)
                Oyuncu.GetComponent<Ates>().Shoot();
            Input.held.Clear();
            Kare(150);
            // The enemy survives the first two rounds and is gone after the third.
            Assert.Equal(vurus < 3, Engine.objects.Contains(dusman));
        }
        Assert.Equal("Skor:1", SkorText.instance.GetComponent<TMPro.TMP_Text>().text);
        Assert.True(SkorText.instance.panel.activeSelf);
    }

    [Fact]
    public void LevelButtonsLoadTheirScenesAndRestartTime()
    {
        Yukle();
        Oyuncu.GetComponent<Hareket>().AzaltCan();
        foreach (var ad in new[] { "Bölüm2", "Bölüm3", "Bölüm4", "GameOver" })
        {
            typeof(BolumGecis).GetMethod(ad).Invoke(SkorText.instance.GetComponent<BolumGecis>(), null);
            Kare(1);
            Assert.Equal(ad == "GameOver" ? "Bölüm1" : ad, SceneManager.activeScene);
        }
        Assert.Equal(1, Time.timeScale);
    }
}
