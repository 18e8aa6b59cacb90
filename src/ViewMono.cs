using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A view's script sits on the view's object; its panel is the object's first child, and TextDict
/// holds the panel's Texts by object name.
/// </summary>
public class ViewMono : MonoBehaviour
{
    [HideInInspector]
    public GameObject ViewObject;

    public Dictionary<string, Text> TextDict = new Dictionary<string, Text>();

    public event System.Action<ViewEvent, System.Object> OnSendMessage;

    protected virtual void Awake()
    {
        ViewObject = transform.GetChild(0).gameObject;
        foreach (Text text in ViewObject.GetComponentsInChildren<Text>(true))
        {
            TextDict[text.name] = text;
        }
    }
    public void ShowPanel()
    {
        ViewObject.SetActive(true);
    }
    public void HidePanel()
    {
        ViewObject.SetActive(false);
    }
}
