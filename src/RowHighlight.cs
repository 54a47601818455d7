/*
 * A MonoBehaviour with an empty Awake, so attaching it does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class RowHighlight : MonoBehaviour
{
    private void Awake()
    {
    }
}
