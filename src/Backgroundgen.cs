/*
 * Spawns cloud prefabs one at a time, after a random delay of 1 to 7 seconds, whenever three or
 * fewer objects tagged Cloud exist; each cloud is destroyed after 8.5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Backgroundgen : MonoBehaviour
{
    private bool isSpawning = false;
    public GameObject cloudprefab;
    private Vector2 pos;
    private float minTime = 1.0f;
    private float maxTime = 7f;
    IEnumerator SpawnObject(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        GameObject cloud = Instantiate(cloudprefab, pos, Quaternion.identity);
        Destroy(cloud, 8.5f);
        isSpawning = false;
    }
    void Update()
    {
        GameObject[] clouds = GameObject.FindGameObjectsWithTag("Cloud");
        int cloudnum = clouds.Length;
        if (!isSpawning && cloudnum <= 3)
        {
            // The spawn point is fixed now, before the delay, and the coroutine reads it later.
            pos = new Vector2(8f, Random.Range(0f, 2f));
            // Blocks new coroutines until the pending one has instantiated its cloud.
            isSpawning = true;
            StartCoroutine(SpawnObject(Random.Range(minTime,maxTime)));  
        }
    }
}
