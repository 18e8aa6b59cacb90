/*
 * Slides a tip box in. TipViewAni puts it at (0,200,0), and Update moves it towards the origin at
 * 1000 units a second, so it arrives in 0.2 s. Only the most recently given box moves.
 */
using UnityEngine;

public class UIAnimation : MonoBehaviour
{
    public static UIAnimation Instance;

    //提示框从上方滑入
    private RectTransform tip;
    private Vector3 tipStart = new Vector3(0f, 200f, 0f);

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (tip != null)
        {
            tip.position = Vector3.MoveTowards(tip.position, Vector3.zero, 1000f * Time.deltaTime);
        }
    }

    public void TipViewAni(RectTransform ui)
    {
        tip = ui;
        tip.position = tipStart;
    }
}
