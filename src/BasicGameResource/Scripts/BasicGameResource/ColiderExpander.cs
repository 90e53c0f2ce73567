/*
 * Once, in Start, sets the BoxCollider to the sibling UIWidget's size plus expand, with depth 0;
 * without a widget the collider is left unchanged.
 */
using UnityEngine;

// 把 BoxCollider 的触摸范围扩大到控件尺寸外
[RequireComponent(typeof(BoxCollider))]
public class ColiderExpander : MonoBehaviour
{
    [SerializeField]
    private Vector2 expand = new Vector2(20f, 20f);

    private void Start()
    {
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null)
        {
            GetComponent<BoxCollider>().size = new Vector3(widget.width + expand.x, widget.height + expand.y, 0f);
        }
    }
}
