/*
 * Gives a UIButton's GameObject a public reference to its label.
 */
using UnityEngine;
using SLua;
using Debug = UnityEngine.Debug;
[RequireComponent(typeof(UIButton))]
public class EX_UIButtonLabel : MonoBehaviour
{
    public UILabel buttonLabel;
}
