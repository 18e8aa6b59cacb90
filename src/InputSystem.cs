/*
 * Holds the player's input script as a static instance, set in Awake, together with its car.
 */
using UnityEngine;

/// <summary>
/// 玩家的操控 GameMgr交给它玩家车辆
/// </summary>
public class InputSystem : MonoBehaviour
{
    public static InputSystem inputSystem;

    public RCC_CarControllerV3 carController;

    void Awake()
    {
        inputSystem = this;
    }
}
