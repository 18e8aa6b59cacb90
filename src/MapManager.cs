/*
 * A singleton that owns the GameData.Maps list and the map chosen for the race.
 */
using System.Collections.Generic;

public class MapManager
{
    public static MapManager Instance = new MapManager();

    public List<Map> mapList = GameData.Maps();
    //当前选择的地图
    public Map currentMap;
}
