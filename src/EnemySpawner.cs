using UnityEngine;

/// <summary>
/// Responsible for spawning enemies at random points with random timers.
/// </summary>
public class EnemySpawner : MonoBehaviour
{
    /// <summary>
    /// Entries in EnemyPrefabs and SpawnTimes pair up by index, so SpawnTimes needs at least as
    /// many entries.
    /// </summary>
    public GameObject[] EnemyPrefabs;
    public Vector2[] SpawnTimes;
    public GameObject BossPrefab;
    
    private Transform[] spawnPoints;
    private float[] _timers;
    private float[] _spawnTimes;
    /// <summary>
    /// Replaced in Start by the number of prefabs.
    /// </summary>
    private int _typeCount = 4;
    private int _lastUsedSpawnPoint;

    private void Awake ()
    {
        GameState.EnemySpawner = this;
    }

    private void Start ()
    {
        _typeCount = EnemyPrefabs.Length;

        // Collect all of the spawn points from child objects
        spawnPoints = new Transform[transform.childCount];
        
        // Every child of the spawner counts as a spawn point.
        for (int i = 0; i < spawnPoints.Length; ++i)
        {
            spawnPoints[i] = transform.GetChild (i);
        }

        // Initialize spawn time variables
        _timers = new float[_typeCount];
        _spawnTimes = new float[_typeCount];

        // Calculate a random spawn time for each enemy
        for (int i = 0; i < _typeCount; ++i)
        {
            _timers[i] = 0;
            CalculateRandomSpawnTime (i);
        }
    }

    private void Update ()
    {
        if (GameState.IsPaused)
            return;

        // Check for level end.
        if (GameState.Timer.MinutesElapsed >= 3)
        {
            BossTime ();
            return;
        }

        // Otherwise, continue spawning enemies
        for (int i = 0; i < _typeCount; ++i)
        {
            _timers[i] += Time.deltaTime;

            if (_timers[i] >= _spawnTimes[i])
            {
                InstantiateEnemy (i);

                _timers[i] = 0;

                CalculateRandomSpawnTime (i);
            }
        }
    }

    // Random spawn time between x and y fields
    private void CalculateRandomSpawnTime (int in_index)
    {
        _spawnTimes[in_index] = Random.Range (SpawnTimes[in_index].x, SpawnTimes[in_index].y);
    }

    // Instantiate an enemy of the in_index type at a random spawn point (but not the same as the last time)
    private void InstantiateEnemy (int in_index)
    {
        // Rerolls until the spawn point differs from the previous one. With a single spawn point
        // this loop never ends.
        int spawnPointIndex = Random.Range (0, spawnPoints.Length);
        
        // _lastUsedSpawnPoint starts at 0, so the very first spawn never uses point 0.
        while (spawnPointIndex == _lastUsedSpawnPoint)
            spawnPointIndex = Random.Range (0, spawnPoints.Length);

        _lastUsedSpawnPoint = spawnPointIndex;

        Vector3 spawnPoint = spawnPoints [spawnPointIndex].position;
        Instantiate (EnemyPrefabs[in_index], spawnPoint, Quaternion.identity);
    }

    // Instantiates a boss and stops spawning other enemies
    private void BossTime ()
    {
        int spawnPointIndex = Random.Range (0, spawnPoints.Length);
        
        while (spawnPointIndex == _lastUsedSpawnPoint)
            spawnPointIndex = Random.Range (0, spawnPoints.Length);

        _lastUsedSpawnPoint = spawnPointIndex;

        Vector3 spawnPoint = spawnPoints [spawnPointIndex].position;

        Instantiate (BossPrefab, spawnPoint, Quaternion.identity);
        // Deactivating stops Update, so no more regular enemies or bosses spawn.
        gameObject.SetActive (false);
    }

    /// <summary>
    /// Each call shortens both bounds by 25%, so a 4-8 s range becomes 3-6 s. The currently drawn
    /// times stay as they are until they next elapse.
    /// </summary>
    public void IncreaseDifficulty()
    {
        for (int i = 0; i < _typeCount; ++i)
        {
            SpawnTimes[i].x *= 0.75f;
            SpawnTimes[i].y *= 0.75f;
        }
    }
}
