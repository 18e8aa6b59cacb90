/*
 * A singleton caching loaded assets by name; UnLoadAll only clears the dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResManager
{
    public static ResManager Instance = new ResManager();

    //已加载的资源
    private Dictionary<string, Object> loaded = new Dictionary<string, Object>();

    public void UnLoadAll()
    {
        loaded.Clear();
    }
}
