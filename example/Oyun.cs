// The start: builds the scene in code and plays it from typed input (see README).
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Oyun
{
    /// <summary>
    /// Sahne sets these on every build and Main reads them after each frame.
    /// </summary>
    static GameObject oyuncu, kazanmaPanel, gameOverPanel;
    static TMP_Text skor;
    static BolumGecis butonlar;

    // Bölüm1 to Bölüm4 are the same scene.
    public static void Sahne(string ad)
    {
        new GameObject("Kamera").AddComponent<Camera>();
        var mermi = new GameObject("Mermi") { tag = "Mermi" };
        mermi.AddComponent<Rigidbody2D>();
        mermi.AddComponent<Collider2D>().radius = 0.1f;
        mermi.AddComponent<MermiYoket>();
        var dusman = new GameObject("Dusman") { tag = "dusman" };
        dusman.AddComponent<Collider2D>();
        dusman.AddComponent<Dusman>();
        // Prefabs stay out of the scene.
        Engine.objects.Remove(mermi);
        Engine.objects.Remove(dusman);
        kazanmaPanel = new GameObject("KazanmaPanel");
        gameOverPanel = new GameObject("GameOverPanel");
        oyuncu = new GameObject("Oyuncu") { tag = "Player" };
        oyuncu.AddComponent<Rigidbody2D>();
        oyuncu.AddComponent<Collider2D>();
        oyuncu.AddComponent<Animator>();
        var hareket = oyuncu.AddComponent<Hareket>();
        hareket.speed = 5;
        hareket.GameOverPanel = gameOverPanel;
        var ates = oyuncu.AddComponent<Ates>();
        ates.bulletPrefab = mermi;
        ates.firePoint = oyuncu.transform;
        new GameObject("DusmanOlustur").AddComponent<DusmanOlustur>().prefabs = new[] { dusman };
        var skorText = new GameObject("Skor");
        skor = skorText.AddComponent<TMP_Text>();
        skorText.AddComponent<SkorText>().panel = kazanmaPanel;
        butonlar = skorText.AddComponent<BolumGecis>();
    }

    /// <summary>
    /// Formats a position with at most two decimals, so (1.5, 2) prints as (1.5 2).
    /// </summary>
    static string Yer(GameObject g) => $"({g.transform.position.x:0.##} {g.transform.position.y:0.##})";

    static void Main()
    {
        // Invariant culture makes float.Parse read 0.5 and Yer write a dot on any machine.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        SceneManager.build = Sahne;
        // LoadScene only stores the name; the first frame calls Sahne and starts the scripts.
        SceneManager.LoadScene("Bölüm1");
        Engine.Frame();
        for (string satir; (satir = Console.ReadLine()) != null;)
        {
            // A line naming a public method of BolumGecis, such as Bölüm2, presses that button and
            // then runs one frame.
            var buton = typeof(BolumGecis).GetMethod(satir.Trim());
            int kare = 1;
            if (buton != null)
                buton.Invoke(butonlar, null);
            else
            {
                // Otherwise the line holds horizontal, vertical, mouse x, mouse y, fire (1 held,
                // anything else released) and an optional frame count; 1 0 3 4 1 10 moves right,
                // aims at (3 4) and fires for 10 frames.
                var f = satir.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(float.Parse).ToArray();
                Input.axes["Horizontal"] = f[0];
                Input.axes["Vertical"] = f[1];
                Input.mousePosition = new Vector3(f[2], f[3], 0);
                Input.held = f[4] == 1 ? new() { "Fire1" } : new();
                kare = f.Length > 5 ? (int)f[5] : 1;
            }
            // A count of zero or less runs no frame but still prints.
            for (; kare > 0; kare--)
                Engine.Frame();
            Console.WriteLine($"{SceneManager.activeScene} {skor.text} oyuncu {Yer(oyuncu)} düşmanlar [{string.Join(" ", Engine.objects.Where(g => g.CompareTag("dusman")).Select(Yer))}] mermi {Engine.objects.Count(g => g.CompareTag("Mermi"))}"
                + (kazanmaPanel.activeSelf ? " kazandın" : "") + (gameOverPanel.activeSelf ? " oyun bitti" : ""));
        }
    }
}
