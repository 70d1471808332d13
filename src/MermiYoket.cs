/*
 * Destroys the bullet when it enters a trigger tagged dusman.
 */
using UnityEngine;

public class MermiYoket : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
      if(collision.CompareTag("dusman"))
      {
        Destroy(gameObject);
      }
    }
}
