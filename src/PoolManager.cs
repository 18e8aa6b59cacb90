/*
 * A singleton keeping object queues by name; InitAllPool only clears the dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public class PoolManager
{
    public static PoolManager Instance = new PoolManager();

    //物体池
    private Dictionary<string, Queue<GameObject>> pools = new Dictionary<string, Queue<GameObject>>();

    public void InitAllPool()
    {
        pools.Clear();
    }
}
