/*
 * Keeps a selected flag and shows selectedGo only while the flag is true. Start reapplies the
 * current flag, which starts out false.
 */
using GameKit;
using UnityEngine;

public class ViewSelectFunction : MonoBehaviour
{
    [SerializeField]
    public GameObject selectedGo;
    private bool selected = false;

    private void Start()
    {
        ChangeSelected(selected);
    }

    public bool IsSelected
    {
        get { return selected; }
    }

    public void SwitchSelected()
    {
        selected = !selected;
        updateView();
    }

    public void ChangeSelected(bool value)
    {
        selected = value;
        updateView();
    }

    private void updateView()
    {
        // Without selectedGo, the flag still changes but nothing is shown or hidden.
        if (selectedGo == null)
        {
            return;
        }
        if (selected)
        {
            selectedGo.SetActive(true);
        }
        else
        {
            selectedGo.SetActive(false);
        }
    }
}
