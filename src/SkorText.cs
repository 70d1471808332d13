/*
 * Shows the score on this object's TMP text, raised by one per enemy kill through the static
 * instance. Every frame it compares the score with the spawner's spawnLimit and, once it is
 * reached, shows the panel and freezes time.
 */
using TMPro;
using UnityEngine;

public class SkorText : MonoBehaviour
{
    public static SkorText instance;
    TMP_Text text;
    public int SkorArtır=0;
    public GameObject panel;
    private void Awake()
    {
        instance=this;
        panel.SetActive(false);
        Time.timeScale=1f;
    }
    // Start is called before the first frame update
    void Start()
    {
        text=GetComponent<TMP_Text>();
    }

    // Update is called once per frame
    void Update()
    {
        text.text="Skor:"+SkorArtır.ToString();
        OyunuDurdur();
    }
    public void SkortArtı()
    {
        SkorArtır++;
    }
    public void OyunuDurdur()
    {
        if (SkorArtır >= DusmanOlustur.instance.spawnLimit)
        {
            panel.SetActive(true);
            Time.timeScale = 0f;
        }
    }
}
