/*
 * Enemy that moves straight toward the Player-tagged object at dusmanHizi units per second.
 * Touching the player deals 10 damage and removes the enemy. Each Mermi-tagged hit subtracts one
 * from dusmanCan.
 */
using UnityEngine;

public class Dusman : MonoBehaviour
{
    private Transform oyuncu;
    public float dusmanHizi = 5f;
    public int dusmanCan=3;
    // Start is called before the first frame update
    void Start()
    {
        oyuncu=GameObject.FindGameObjectWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        if(oyuncu!=null)
        {
            Vector3 dusmanyonu=(oyuncu.position-transform.position).normalized;
            transform.position+=dusmanyonu*dusmanHizi*Time.deltaTime;
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.CompareTag("Player"))
        {
            collision.gameObject.GetComponent<Hareket>().AzaltCan(10);
            Destroy(gameObject);

        }
        if(collision.gameObject.CompareTag("Mermi"))
        {
            dusmanCan-=1;
        }
        // With the default dusmanCan of 3, the third bullet hit brings it to 0, which destroys the
        // enemy and adds a point to the score.
        if(collision.gameObject.CompareTag("Mermi")&& dusmanCan==0)
        {
           Destroy(gameObject); 
           SkorText.instance.SkortArtı();
        }
    }
}
