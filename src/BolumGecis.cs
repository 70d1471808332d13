using UnityEngine;
using UnityEngine.SceneManagement; // Scene yönetimi için gerekli

public class BolumGecis : MonoBehaviour
{
    // İkinci bölüm sahnesine geçiş yapacak fonksiyon
    public void Bölüm2()
    {
        // Scene names must match the build settings exactly, including the Turkish letters.
        SceneManager.LoadScene("Bölüm2");
    }
    /// <summary>
    /// Losing restarts from the first level.
    /// </summary>
    public void GameOver()
    {SceneManager.LoadScene("Bölüm1");}
    public void Bölüm3()
    {SceneManager.LoadScene("Bölüm3");}
    public void Bölüm4()
    {SceneManager.LoadScene("Bölüm4");}
}
