/*
 * Spawns at most spawnLimit enemies from a coroutine started in Start. Each spawn uses a random
 * prefab at a random point in a 40 by 30 area centred on the origin. It then waits a random time
 * between minSpawnTime and maxSpawnTime. The static instance lets the score script read
 * spawnLimit.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class DusmanOlustur : MonoBehaviour
{
    public static DusmanOlustur instance;
    public GameObject[] prefabs;
    public int spawnLimit = 10; // Maksimum düşman sayısı
    public float minSpawnTime = 0.5f; // Minimum spawn süresi
    public float maxSpawnTime = 2f; // Maksimum spawn süresi
    public float minPlayerDistance = 10f; // Oyuncudan minimum uzaklık

    private GameObject player;
    private int spawnedCount = 0;

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        StartCoroutine(SpawnObjects());
    }

    IEnumerator SpawnObjects()
    {
        while (spawnedCount < spawnLimit)
        {
            Vector3 randomPosition;

            // Keeps drawing points until one lies at least minPlayerDistance from the player, so
            // enemies do not appear right next to it.
            do
            {
                randomPosition = new Vector3(Random.Range(-20f, 20f), Random.Range(-15f, 15f), 0);
            } while (Vector3.Distance(randomPosition, player.transform.position) < minPlayerDistance);

            Instantiate(prefabs[Random.Range(0, prefabs.Length)], randomPosition, Quaternion.identity);
            spawnedCount++;

            float randomTime = Random.Range(minSpawnTime, maxSpawnTime);
            yield return new WaitForSeconds(randomTime);
        }
    }
}
