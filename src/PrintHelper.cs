using UnityEngine;

public class PrintHelper
{
    public static PrintHelper instance = new PrintHelper();

    /// <summary>
    /// Hides the active object of that name or path, if there is one.
    /// </summary>
    public void HideByName(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go != null)
        {
            go.SetActive(false);
        }
    }
}
