/*
 * Holds inspector-tuned timings in seconds and a scale factor for the bingo cell animations. Each
 * cell reads them through the instance passed to its Init.
 */
using UnityEngine;

public class UIBingoEventActionParameter : MonoBehaviour
{
    public float SHUFFLE_POST_WAIT_DURATION;

    [Header("Shuffle parameter")]
    public float SHUFFLE_CELL_ACTION_DURATION   = 0.6f;
    public float SHUFFLE_NEXT_CELL_INTERVAL_DURATION = 0.03f;

    [Header("Scale parameter")]
    public float SCALE_ACTION_DURATION = 0.3f;
    public float SCALE_ACTION_SCALE = 2.2f;

    [Header("Mark parameter")]
    public float MARK_ACTION_PRE_WAIT_DURATION = 0.1f;
    public float MARK_BINGO_PICK_WAIT_DURATION = 0.5f;

    [Header("FadeInOut parameter")]
    public float FADEINOUT_COUNT = 2;
    public float FADEINOUT_INTERVAL_DURATION = 0.45f;

    [Header("Line parameter")]
    public float LINE_NEXT_CELL_INTERVAL_DURATION = 0.04f;
    public float LINE_POST_WAIT_DURATION = 0.2f;
}
