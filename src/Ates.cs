/*
 * Turns this object toward the mouse cursor every frame and, on each Fire1 press, spawns a
 * bulletPrefab at firePoint moving along firePoint's up axis at bulletSpeed, destroyed after
 * bulletLifetime seconds.
 */
using UnityEngine;

public class Ates : MonoBehaviour
{
    public Transform firePoint;
    public GameObject bulletPrefab;
    public float bulletSpeed = 10f;
    public float bulletLifetime = 3f;
    public int bulletsPerSet = 10;
    void Update()
    {
        Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        Vector2 direction = new Vector2(mousePosition.x - transform.position.x, mousePosition.y - transform.position.y);
        // Assigning the 2D offset to up rotates the top of the sprite toward the cursor.
        transform.up = direction;
        if (Input.GetButtonDown("Fire1"))
        {
            Shoot();
        }
    }
    public void Shoot()
    {
        GameObject bullet = Instantiate(bulletPrefab, firePoint.position, firePoint.rotation);
        Rigidbody2D rb = bullet.GetComponent<Rigidbody2D>();
        rb.velocity = bullet.transform.up * bulletSpeed;
        Destroy(bullet, bulletLifetime);
    }
}
