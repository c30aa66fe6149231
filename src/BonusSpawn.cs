/*
 * Instantiates the bonus prefab at a random offset from this object, at most once every
 * bonusSpawnRate seconds of scaled game time.
 */
using UnityEngine;

public class BonusSpawn : MonoBehaviour
{
    public GameObject bonus;
    public float maxX;
    public float minX;
    public float maxY;
    public float minY;
    public float bonusSpawnRate;
    float spawnTime;

    // Update is called once per frame
    void Update()
    {
        // While NewGame holds Time.timeScale at 0, Time.time does not advance, so nothing spawns.
        if (Time.time > spawnTime)
        {
            Spawn();
            spawnTime = (Time.time + bonusSpawnRate);
        }
    }

    void Spawn()
        {
        float randomX = Random.Range(minX, maxX);
        float randomY = Random.Range(minY, maxY);
        Instantiate(bonus, transform.position + new Vector3(randomX, randomY), transform.rotation);
        }
}
