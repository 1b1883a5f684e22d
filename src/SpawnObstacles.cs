using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnObstacles : MonoBehaviour
{
    public float spawnInterval = 3f;
    public int minX = 1;
    public int maxX = 4;
    public float spawnDistance = 10f;

    public GameObject booster;
    public GameObject key;

    public GameObject[] Coins;
    public GameObject[] Obstacles;
    public GameObject highJump;

    private float timeElapsed;
    public GameObject player;

    private GameObject Temp;
    private GameObject Temp1;
    private GameObject Temp2;
    private GameObject temp4;
    private GameObject temp5;

    public bool allowSpawningObstacles;
    private bool started;

    void Update()
    {
        ObstacleSpawner();
    }
    // Use this for initialization
    void Start()
    {
        float playerPosition = player.transform.position.z;

        //it will select and create coins from coin array in groups
        int SelectCoins = Random.Range(0, Coins.Length);

        //////ONE LANE LEFT////
        float selectCoinsLane = Random.Range(0, 3);
        float interval = 0f;

        for (int i = 0; i < 5; i++)
        {
            //instantiate a real object out of it's instance(we get access to all instance properties) It's just like a copy of a 
            // coin on a left lane
            Temp = Instantiate(Coins[SelectCoins]);
            Vector3 coinsPos = Temp.transform.position;
            //( interval incremented by 10, coinsPos is accessed from our instantiate
            interval = interval + 10f;
            Temp.transform.position = new Vector3(0.86f, coinsPos.y + 0.5f, coinsPos.z + playerPosition + interval);
        }

        ////////MIDDLE LANE////
        float Interval1 = 0f;

        for (int i = 0; i < 5; i++)
        {
            Temp = Instantiate(Coins[SelectCoins]);
            Vector3 coinsPos = Temp.transform.position;
            //( interval incremented by 10, coinsPos is accessed from our instantiate
            Interval1 = Interval1 + 10f;
            Temp.transform.position = new Vector3(-2.68f, coinsPos.y + 0.5f, coinsPos.z + playerPosition + Interval1);
        }

        ////////RIGHT LANE////
        float Interval2 = 0f;

        for (int i = 0; i < 5; i++)
        {
            Temp = Instantiate(Coins[SelectCoins]);
            Vector3 coinsPos = Temp.transform.position;
            //( interval incremented by 10, coinsPos is accessed from our instantiate
            Interval2 = Interval2 + 10f;
            Temp.transform.position = new Vector3(4.46f, coinsPos.y + 0.5f, coinsPos.z + playerPosition + Interval2);
        }

        ////////MIDDLE LANE////
        float Interval3 = 0f;

        for (int i = 0; i < 5; i++)
        {
            Temp = Instantiate(Coins[SelectCoins]);
            Vector3 coinsPos = Temp.transform.position;
            //( interval incremented by 10, coinsPos is accessed from our instantiate
            Interval3 = Interval3 + 10f;
            Temp.transform.position = new Vector3(-2.68f, coinsPos.y + 0.5f, coinsPos.z + playerPosition + 100f + Interval3);
        }

        ////////RIGHT LANE
        float Interval4 = 0f;

        for (int i = 0; i < 5; i++)
        {
            Temp = Instantiate(Coins[SelectCoins]);
            Vector3 coinsPos = Temp.transform.position;
            //( interval incremented by 10, coinsPos is accessed from our instantiate
            Interval4 = Interval4 + 10f;
            Temp.transform.position = new Vector3(4.46f, coinsPos.y + 0.5f, coinsPos.z + playerPosition + 50f + Interval4);
        }

        ////////RIGHT LANE////
        float Interval5 = 0f;

        for (int i = 0; i < 5; i++)
        {
            Temp = Instantiate(Coins[SelectCoins]);
            Vector3 coinsPos = Temp.transform.position;
            //( interval incremented by 10, coinsPos is accessed from our instantiate
            Interval5 = Interval5 + 10f;
            Temp.transform.position = new Vector3(4.46f, coinsPos.y + 0.5f, coinsPos.z + 150f + playerPosition + Interval5);
        }

        StartCoroutine(generateKey());
        player = GameObject.FindGameObjectWithTag("Player");
        started = true;
    }
    IEnumerator generateKey()
    {
        while (true)
        {
            yield return new WaitForSeconds(5f);
            int keyProbability = Random.Range(0, 3);

            if (keyProbability == 0)
            {
                player = GameObject.FindGameObjectWithTag("Player");
                float playerPosition1 = player.transform.position.z;

                temp4 = Instantiate(key);
                Vector3 pos2 = temp4.transform.position;

                //select random lane to spawn the latter
                float selectObstaclesLane = Random.Range(0, 3);

                //(01)
                if (selectObstaclesLane == 0)
                {
                    temp4.transform.position = new Vector3(-2.41f, pos2.y, pos2.z + playerPosition1 + spawnDistance);
                }
                //(11)
                else if (selectObstaclesLane == 1)
                {
                    temp4.transform.position = new Vector3(0.8f, pos2.y, pos2.z + playerPosition1 + spawnDistance);
                }

                //(21)
                else if (selectObstaclesLane == 2)
                {
                    temp4.transform.position = new Vector3(3.81f, pos2.y, pos2.z + playerPosition1 + spawnDistance);
                }

            }

        }
    }

    public void GenerateNewKey(Vector3 position)
    {
        GameObject newKey = Instantiate(key, position, Quaternion.identity);

        float SpawnLane = Random.Range(0, 3);
        if (SpawnLane == 0)
        {
            newKey.transform.position = new Vector3(-2.41f, newKey.transform.position.y, newKey.transform.position.z + 10);
        }

        else if (SpawnLane == 1)
        {
            newKey.transform.position = new Vector3(0.8f, newKey.transform.position.y, newKey.transform.position.z + 10);
        }

        else if (SpawnLane == 2)
        {
            newKey.transform.position = new Vector3(3.8f, newKey.transform.position.y, newKey.transform.position.z + 10);
        }
    }
    private void OnEnable()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        float playerPosition = player.transform.position.z;

        //it will select and create coins from coin array in groups
        int SelectCoins = Random.Range(0, Coins.Length);

        
        allowSpawningObstacles = false;
        // On the first enable Start runs next and lays these coin rows itself.
        if (!started)
        {
            return;
        }
        //////ONE LANE LEFT////
        float selectCoinsLane = Random.Range(0, 3);
        float interval = 0f;

        for (int i = 0; i < 5; i++)
        {
            //instantiate a real object out of it's instance(we get access to all instance properties) It's just like a copy of a 
            // coin on a left lane
            Temp = Instantiate(Coins[SelectCoins]);
            Vector3 coinsPos = Temp.transform.position;
            //( interval incremented by 10, coinsPos is accessed from our instantiate
            interval = interval + 10f;
            Temp.transform.position = new Vector3(0.86f, coinsPos.y + 0.5f, coinsPos.z + playerPosition + interval);
        }

        ////////MIDDLE LANE////
        float Interval1 = 0f;

        for (int i = 0; i < 5; i++)
        {
            Temp = Instantiate(Coins[SelectCoins]);
            Vector3 coinsPos = Temp.transform.position;
            //( interval incremented by 10, coinsPos is accessed from our instantiate
            Interval1 = Interval1 + 10f;
            Temp.transform.position = new Vector3(-2.68f, coinsPos.y + 0.5f, coinsPos.z + playerPosition + Interval1);
        }

        ////////RIGHT LANE////
        float Interval2 = 0f;

        for (int i = 0; i < 5; i++)
        {
            Temp = Instantiate(Coins[SelectCoins]);
            Vector3 coinsPos = Temp.transform.position;
            //( interval incremented by 10, coinsPos is accessed from our instantiate
            Interval2 = Interval2 + 10f;
            Temp.transform.position = new Vector3(4.46f, coinsPos.y + 0.5f, coinsPos.z + playerPosition + Interval2);
        }

        ////////MIDDLE LANE////
        float Interval3 = 0f;

        for (int i = 0; i < 5; i++)
        {
            Temp = Instantiate(Coins[SelectCoins]);
            Vector3 coinsPos = Temp.transform.position;
            //( interval incremented by 10, coinsPos is accessed from our instantiate
            Interval3 = Interval3 + 10f;
            Temp.transform.position = new Vector3(-2.68f, coinsPos.y + 0.5f, coinsPos.z + playerPosition + 100f + Interval3);
        }

        ////////RIGHT LANE
        float Interval4 = 0f;

        for (int i = 0; i < 5; i++)
        {
            Temp = Instantiate(Coins[SelectCoins]);
            Vector3 coinsPos = Temp.transform.position;
            //( interval incremented by 10, coinsPos is accessed from our instantiate
            Interval4 = Interval4 + 10f;
            Temp.transform.position = new Vector3(4.46f, coinsPos.y + 0.5f, coinsPos.z + playerPosition + 50f + Interval4);
        }

        ////////RIGHT LANE////
        float Interval5 = 0f;

        for (int i = 0; i < 5; i++)
        {
            Temp = Instantiate(Coins[SelectCoins]);
            Vector3 coinsPos = Temp.transform.position;
            //( interval incremented by 10, coinsPos is accessed from our instantiate
            Interval5 = Interval5 + 10f;
            Temp.transform.position = new Vector3(4.46f, coinsPos.y + 0.5f, coinsPos.z + 150f + playerPosition + Interval5);
        }
    }
    public void ObstacleSpawner()
    {
        if (allowSpawningObstacles)
        {
            float playerPosition = player.transform.position.z;
            timeElapsed = timeElapsed + Time.deltaTime;

            if (timeElapsed > spawnInterval)
            {
                timeElapsed = 0;
                //select obstacle tracks(from 1 to 3)
                float selectLane = Random.Range(1, 4);
                ////////ONE LANE////////
                if (selectLane == 1)
                {
                    //select obstacles to be spawned/create gameobject with each obstacle
                    int selectObstacles = Random.Range(0, Obstacles.Length);
                    int selectObstacles1 = Random.Range(0, Obstacles.Length);

                    Temp = Instantiate(Obstacles[selectObstacles]);
                    Temp1 = Instantiate(Obstacles[selectObstacles1]);

                    //obtaining a position of current obstacle
                    Vector3 objPos = Temp.transform.position;
                    Vector3 objPos1 = Temp1.transform.position;
                    //random selection of a lane to run(0-5)
                    float selectObstaclesLane = Random.Range(0, 6);

                    //select obstacles lane
                    //(01)
                    if (selectObstaclesLane == 0f)
                    {
                        Temp.transform.position = new Vector3(-2.41f, objPos.y, objPos.z + playerPosition + spawnDistance);
                        Destroy(Temp1);
                    }
                    //(11)
                    else if (selectObstaclesLane == 1f)
                    {
                        Temp.transform.position = new Vector3(0.8f, objPos.y, objPos.z + playerPosition + spawnDistance);
                        Destroy(Temp1);
                    }
                    //(21)
                    else if (selectObstaclesLane == 2f)
                    {
                        Temp.transform.position = new Vector3(3.81f, objPos.y, objPos.z + playerPosition + spawnDistance);
                        Destroy(Temp1);
                    }
                    //when both lanes are selected+option 01+11
                    else if (selectObstaclesLane == 3f)
                    {
                        ///01
                        Temp.transform.position = new Vector3(-2.41f, objPos.y, objPos.z + playerPosition + spawnDistance);
                        //11
                        Temp1.transform.position = new Vector3(0.8f, objPos1.y, objPos1.z + playerPosition + spawnDistance);
                    }
                    //option 11+21
                    else if (selectObstaclesLane == 4f)
                    {
                        Temp.transform.position = new Vector3(0.8f, objPos.y, objPos.z + playerPosition + spawnDistance);
                        Temp1.transform.position = new Vector3(3.81f, objPos1.y, objPos1.z + playerPosition + spawnDistance);
                    }
                    //при условии select lane = 5, option 01+21
                    else if (selectObstaclesLane == 5f)
                    {
                        Temp.transform.position = new Vector3(-2.41f, objPos.y, objPos.z + playerPosition + spawnDistance);
                        Temp1.transform.position = new Vector3(3.81f, objPos1.y, objPos1.z + playerPosition + spawnDistance);
                    }
                }
                ////////2 LANES////////
                //2 lanes
                else if (selectLane == 2f)
                {
                    int selectObstacles = Random.Range(0, Obstacles.Length);
                    int selectObstacles1 = Random.Range(0, Obstacles.Length);


                    Temp = Instantiate(Obstacles[selectObstacles]);
                    Temp1 = Instantiate(Obstacles[selectObstacles1]);
                    //obtaining a position of current obstacle
                    Vector3 objPos = Temp.transform.position;
                    Vector3 objPos1 = Temp1.transform.position;

                    float selectObstaclesLane = Random.Range(0, 6);

                    //(01)
                    if (selectObstaclesLane == 0)
                    {
                        Temp.transform.position = new Vector3(-2.41f, objPos.y, objPos.z + playerPosition + spawnDistance);
                        Destroy(Temp1);
                    }

                    //(11)
                    else if (selectObstaclesLane == 1)
                    {
                        Temp.transform.position = new Vector3(0.8f, objPos.y, objPos.z + playerPosition + spawnDistance);
                        Destroy(Temp1);
                    }

                    //(21)
                    else if (selectObstaclesLane == 2)
                    {
                        Temp.transform.position = new Vector3(3.81f, objPos.y, objPos.z + playerPosition + spawnDistance);
                        Destroy(Temp1);
                    }

                    ///01 and 11
                    else if (selectObstaclesLane == 3)
                    {
                        Temp.transform.position = new Vector3(-2.41f, objPos.y, objPos.z + playerPosition + spawnDistance);
                        Temp1.transform.position = new Vector3(0.8f, objPos1.y, objPos1.z + playerPosition + spawnDistance);
                    }

                    ///11 and 21
                    else if (selectObstaclesLane == 4)
                    {
                        Temp.transform.position = new Vector3(0.8f, objPos.y, objPos.z + playerPosition + spawnDistance);
                        Temp1.transform.position = new Vector3(3.81f, objPos1.y, objPos1.z + playerPosition + spawnDistance);
                    }

                    ///01 and 21
                    else if (selectObstaclesLane == 5)
                    {
                        Temp.transform.position = new Vector3(-2.41f, objPos.y, objPos.z + playerPosition + spawnDistance);
                        Temp1.transform.position = new Vector3(3.81f, objPos1.y, objPos1.z + playerPosition + spawnDistance);
                    }

                }
                //////COINS/////
                else if (selectLane == 3f)
                {
                    //it will select and create coins from coin array in groups
                    int SelectCoins = Random.Range(0, Coins.Length);

                    //select lane for coins
                    float selectCoinsLane = Random.Range(0, 3);

                    //////ONE LANE LEFT //(lanes 0,1,2)////
                    if (selectCoinsLane == 0)
                    {
                        float interval = 0f;

                        for (int i = 0; i < 5; i++)
                        {
                            //instantiate a real object out of it's instance(we get access to all instance properties) It's just like a copy of a 
                            // coin on a left lane
                            Temp = Instantiate(Coins[SelectCoins]);
                            Vector3 coinsPos = Temp.transform.position;
                            //( interval incremented by 10, coinsPos is accessed from our instantiate
                            interval = interval + 10f;
                            Temp.transform.position = new Vector3(0.86f, coinsPos.y + 0.5f, coinsPos.z + playerPosition + spawnDistance + interval);
                        }
                    }
                    ////////MIDDLE LANE (lanes 0,1,2)
                    else if (selectCoinsLane == 1)
                    {
                        float interval = 0f;

                        for (int i = 0; i < 5; i++)
                        {
                            Temp = Instantiate(Coins[SelectCoins]);
                            Vector3 coinsPos = Temp.transform.position;
                            //( interval incremented by 10, coinsPos is accessed from our instantiate
                            interval = interval + 10f;
                            Temp.transform.position = new Vector3(-2.68f, coinsPos.y + 0.5f, coinsPos.z + playerPosition + spawnDistance + interval);
                        }
                    }
                    ////////RIGHT LANE(lanes 0,1,2)////
                    else if (selectCoinsLane == 2)
                    {
                        float interval = 0f;

                        for (int i = 0; i < 5; i++)
                        {
                            Temp = Instantiate(Coins[SelectCoins]);
                            Vector3 coinsPos = Temp.transform.position;
                            //( interval incremented by 10, coinsPos is accessed from our instantiate
                            interval = interval + 10f;
                            Temp.transform.position = new Vector3(4.46f, coinsPos.y + 0.5f, coinsPos.z + playerPosition + spawnDistance + interval);
                        }
                    }
                }
            }
        }
    }
}
