/*
 * Instantiates the coin prefab at a random offset within the X and Y ranges around this object, at
 * most once every spawnRate seconds.
 */
using UnityEngine;

public class CoinSpawn : MonoBehaviour
{
    public GameObject coin;
    public float maxX;
    public float minX;
    public float maxY;
    public float minY;
    public float spawnRate;
    float spawnTime;

    // Update is called once per frame
    void Update()
    {
        if(Time.time > spawnTime)
        {
            Spawn();
            // A spawnRate of zero or less spawns a coin on every frame where time advances.
            spawnTime = (Time.time + spawnRate);
        }
    }

    void Spawn()
    {
        float randomX = Random.Range(minX, maxX);
        float randomY = Random.Range(minY, maxY);
        Instantiate(coin, transform.position + new Vector3(randomX, randomY), transform.rotation);
    }
}
