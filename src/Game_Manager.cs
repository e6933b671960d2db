using UnityEngine;



/// <summary>
/// The level's manager. isLevel_Continue stays false until the game sets it on its way back to the
/// menu, which then opens the store at once.
/// </summary>
public class Game_Manager : MonoBehaviour
{
    public static bool isLevel_Continue = false;
}
