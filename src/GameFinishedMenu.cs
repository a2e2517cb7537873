/*
 * Reveals the finished-menu object it holds when asked to.
 */
using UnityEngine;

public class GameFinishedMenu : MonoBehaviour
{
    public GameObject finishedMenu;

    public void ShowFinishedMenu()
    {
        finishedMenu.SetActive(true);
    }
}
