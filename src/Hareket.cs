/*
 * Player controller. Update reads raw axis input, and FixedUpdate applies it as a Rigidbody2D move
 * at speed units per second. The Sıksın animator flag stays set while Fire1 is held. Health starts
 * at maxCan, and AzaltCan subtracts damage. At zero or below, AzaltCan shows the game-over panel,
 * starts the Ölme animation and freezes time.
 */
using UnityEngine;

public class Hareket : MonoBehaviour
{
    public float speed;
    private Rigidbody2D rb;
    private Vector2 Haraket;
    int suankiCan;
    public int maxCan=10;
    public GameObject GameOverPanel;
    private Animator ShotAnim;
    // Start is called before the first frame update
    void Start()
    {
        rb=GetComponent<Rigidbody2D>();
        suankiCan=maxCan;
        GameOverPanel.SetActive(false);                  //Game Oveır Panel inactive ediyoruz.
        Time.timeScale=1; 
        ShotAnim=GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
       Haraket.x=Input.GetAxisRaw("Horizontal");
       Haraket.y=Input.GetAxisRaw("Vertical");
       if(Input.GetButton("Fire1")){
        ShotAnim.SetBool("Sıksın",true);
       }
       else if(Input.GetButtonUp("Fire1"))
        ShotAnim.SetBool("Sıksın",false);

       
    }
    private void FixedUpdate(){
        // Raw axes are -1, 0 or 1, so diagonal input moves faster than straight input; with speed
        // 5, a diagonal covers about 7.07 units per second.
        rb.MovePosition(rb.position+Haraket*speed*Time.fixedDeltaTime);
    }
    public void AzaltCan(int miktar =10)
    {
        suankiCan-=miktar;
        if(suankiCan<=0)
        {
            GameOverPanel.SetActive(true);
            // Switching the animator to unscaled time lets the death animation keep playing after
            // timeScale is set to 0 below.
            ShotAnim.updateMode=AnimatorUpdateMode.UnscaledTime;
            ShotAnim.SetBool("Ölme",true);
            Debug.Log("Oyuncu öldü!");
            Time.timeScale=0;                  //Oyunu durdurr.
        }
    }

}
