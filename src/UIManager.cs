/*
 * Registers itself as Instance on Awake and shows a stage, e.g. 2, as "Stage 2".
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public static UIManager Instance;

    public Text stageText;

    private void Awake()
    {
        Instance = this;
    }

    public void ShowNextStage(int stage)
    {
        stageText.text = "Stage " + stage;
    }
}
