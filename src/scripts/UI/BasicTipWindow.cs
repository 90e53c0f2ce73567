/*
 * Shows modal tip dialogs, built from a prefab under the UI root, in two modes. ShowDialog opens a
 * window that runs the given ok or cancel action and closes on click. TryShowCoroutineDialog opens
 * a window only when no dialog is open. It returns an integer handle that the caller polls with
 * IsOkClicked or IsCancelClicked and releases with HideDialog. Static fields shared by all windows
 * count the open dialogs and hold the handle counter and the coroutine click flags, so only one
 * polled dialog is tracked at a time. Opening a window raises the UICamera raycast force-enable
 * count, and a closing click lowers it again.
 */
using System;
using UnityEngine;

public class BasicTipWindow : MonoBehaviour
{
    [SerializeField]
    private UILabel LabelContent;
    [SerializeField]
    private UILabel LabelButton;
    [SerializeField]
    private UILabel LabelTitle;

    public GameObject BtnConfirm;
    public GameObject BtnOK;
    public GameObject BtnCancel;

    public Action OnClick;
    public Action OnCancel;
    private bool _OnClickOkToClose = true;
    private bool _OnClickCancelToClose = true;

    public bool OnClickOkToClose
    {
        get { return _OnClickOkToClose; }
        set { _OnClickOkToClose = value; }
    }

    public bool OnClickCancelToClose
    {
        get { return _OnClickCancelToClose; }
        set { _OnClickCancelToClose = value; }
    }

    /// <summary>
    /// -1 when no coroutine dialog is current; otherwise equal to _LastTipWindowHandle as set by
    /// TryShowCoroutineDialog.
    /// </summary>
    private static int _CurTipWindowHandle = -1;
    public static int CurTipWindow
    {
        get { return _CurTipWindowHandle; }
    }

    public static bool hasAnyOpenDialog  
    {
        get { return _OpenWindowCount > 0; }
    }

    /// <summary>
    /// Returns -1 and creates nothing when any dialog of either mode is open. Otherwise it advances
    /// the handle counter, for example from 0 to 1, and makes that the current handle. It then
    /// opens a window with no actions, whose clicks only set the shared flags.
    /// </summary>
    public static int TryShowCoroutineDialog(BasicTipWindowType windowType, string wwwError, string title = null, string okLabel = null, string cancelLabel = null)
    {
        if (!hasAnyOpenDialog)
        {
            _CurTipWindowHandle = _LastTipWindowHandle = _LastTipWindowHandle + 1;
            _NetTipWindow = BasicTipWindow.CreateWindow();
            _NetTipWindow.InitializeDialog(windowType, wwwError, title, okLabel, cancelLabel, null, null, true);
            return _LastTipWindowHandle;
        }
        return -1;
    }

    /// <summary>
    /// Always opens a new window, even when others are open. The returned component lets the caller
    /// set OnClickOkToClose or OnClickCancelToClose before any click.
    /// </summary>
    public static BasicTipWindow ShowDialog(BasicTipWindowType windowType, string wwwError, string title, string okLabel, string cancelLabel, Action okAction, Action cancelAction)
    {
        BasicTipWindow obj = CreateWindow();
        obj.InitializeDialog(windowType, wwwError, title, okLabel, cancelLabel, okAction, cancelAction, false);
        return obj;
    }

    private static BasicTipWindow CreateWindow()
    {
        // The prefab is loaded from Resources once and kept in a static field for all later
        // windows.
        if (PrefabWindow == null)
        {
            PrefabWindow = Resources.Load("UI/BasicTipWindow");
        }
        GameObject winObj = UnityEngine.Object.Instantiate(PrefabWindow) as GameObject;
        Transform tform = winObj.transform;
        tform.parent = AppMain.Instance.UIRoot.transform;
        tform.localScale = Vector3.one;
        tform.localPosition = Vector3.zero;
        tform.localEulerAngles = Vector3.zero;
        UIPanel panel = winObj.GetComponent<UIPanel>();
        // ParentHasChanged is called after the reparenting and transform reset above, then the
        // panel is moved under the topmost panel.
        panel.ParentHasChanged();
        panel.MoveToUnderTopmost(10);
        return winObj.GetComponent<BasicTipWindow>();
    }

    /// <summary>
    /// A handle that no longer matches _LastTipWindowHandle reports true. One case is a handle
    /// released by HideDialog, which advances the counter. Only the current handle reads the shared
    /// OK flag.
    /// </summary>
    public static bool IsOkClicked(int tipWindowHandle)
    {
        if (tipWindowHandle != _LastTipWindowHandle)
        {
            return true;
        }
        return tipWindowHandle == _LastTipWindowHandle ? _OKButtonHasClicked : false;
    }

    /// <summary>
    /// Unlike IsOkClicked, a stale handle reports false here.
    /// </summary>
    public static bool IsCancelClicked(int tipWindowHandle)
    {
        return tipWindowHandle == _LastTipWindowHandle ? _CancelButtonHasClicked : false;
    }

    /// <summary>
    /// Only the current handle changes the bookkeeping. It clears the current handle and lowers the
    /// open count, which a click leaves alone in coroutine mode. It also advances the counter so
    /// the old handle turns stale. The caller's variable becomes -1 in every case, and since the
    /// counter never reaches -1, a repeat call does nothing.
    /// </summary>
    public static void HideDialog(ref int windowHandle)
    {
        if (windowHandle == _LastTipWindowHandle)
        {
            _CurTipWindowHandle = -1;
            _OpenWindowCount--;
            _LastTipWindowHandle++;
        }
        windowHandle = -1;
    }

    private void InitializeDialog(BasicTipWindowType windowType, string content, string title, string okLabel, string cancelLabel, Action okAction, Action cancelAction, bool openForCoroutine)
    {
        // Each open raises the open count and the raycast count; the click handlers or HideDialog
        // lower them again.
        _OpenWindowCount++;
        _OpenForCoroutine = openForCoroutine;
        UICamera.IncRaycastForceEnableCount();
        if (openForCoroutine)
        {
            // Only coroutine dialogs reset the shared flags, so a newly polled handle starts out
            // unclicked.
            _OKButtonHasClicked = false;
            _CancelButtonHasClicked = false;
        }
        _LastWindowType = windowType;
        LabelContent.text = content;
        // An empty title keeps whatever text the prefab label already has.
        if (!string.IsNullOrEmpty(title))
        {
            LabelTitle.text = title;
        }
        // The Ok type shows only the confirm button, labelled with okLabel or, when that is empty,
        // the BtnOk string.
        if (windowType == BasicTipWindowType.Ok)
        {
            this.SetButtonText(this.BtnConfirm, string.IsNullOrEmpty(okLabel) ? BootStringTable.Get("BtnOk") : okLabel);
            BtnOK.SetActive(false);
            BtnCancel.SetActive(false);
            BtnConfirm.SetActive(true);
        }
        else
        {
            // A non-empty okLabel overrides the type's defaults for both buttons, and cancelLabel
            // is then used exactly as given.
            if (!string.IsNullOrEmpty(okLabel))
            {
                this.SetButtonText(this.BtnOK, okLabel);
                this.SetButtonText(this.BtnCancel, cancelLabel);
            }
            else if (windowType == BasicTipWindowType.Retry_Ignore)
            {
                this.SetButtonText(this.BtnOK, BootStringTable.Get("BtnRetry"));
                this.SetButtonText(this.BtnCancel, BootStringTable.Get("BtnIgnore"));
            }
            else if (windowType == BasicTipWindowType.Relogin_QuitApp)
            {
                this.SetButtonText(this.BtnOK, BootStringTable.Get("BtnReLogin"));
                this.SetButtonText(this.BtnCancel, BootStringTable.Get("BtnQuitApp"));
            }
            else if (windowType == BasicTipWindowType.Retry_QuitApp)
            {
                this.SetButtonText(this.BtnOK, BootStringTable.Get("BtnRetry"));
                this.SetButtonText(this.BtnCancel, BootStringTable.Get("BtnQuitApp"));
            }
            else if (windowType == BasicTipWindowType.Ok_Cancel)
            {
                this.SetButtonText(this.BtnOK, BootStringTable.Get("BtnOk"));
                this.SetButtonText(this.BtnCancel, BootStringTable.Get("BtnCancel"));
            }
            BtnOK.SetActive(true);
            BtnCancel.SetActive(true);
            BtnConfirm.SetActive(false);
        }
        this.OnClick = okAction;
        this.OnCancel = cancelAction;
    }

    private void SetButtonText(GameObject btn,string text)
    {

        // Looks for a child named Label. If it or its UILabel is missing, the text is silently
        // left unchanged.
        Transform label = btn.transform.FindChild("Label");
        if (label != null)
        {
            UILabel temp = label.GetComponent<UILabel>();
            if (temp != null)
            {
                temp.text = text;
            }
        }
    }

    /// <summary>
    /// Checks run in order: a missing resource first, then an unreachable network, and otherwise
    /// the general network error string.
    /// </summary>
    public static string GetWWWErrorTip(string wwwError)
    {
        if (NetClient.IsResourceNotFound(wwwError))
        {
            return BootStringTable.Get("NetResourceNotFound");
        }
        if (NetClient.IsNetUnreachable(wwwError, 1000f))
        {
            return BootStringTable.Get("NetNotAvailable");
        }
        return BootStringTable.Get("NetGeneralError");
    }

    /// <summary>
    /// When the click closes the window, the raycast count is lowered first. A coroutine dialog
    /// only records the click and leaves the open count for HideDialog. A plain dialog lowers the
    /// count itself.
    /// </summary>
    public void OnButtonClick()
    {
        if (this.OnClickOkToClose)
        {
            UICamera.DecRaycastForceEnableCount();
        }

        if (_OpenForCoroutine)
        {
            _OKButtonHasClicked = true;
        }
        else if (this.OnClickOkToClose)
        {
            _OpenWindowCount--;
        }

        // The action runs before DoClose, so this window still exists while it runs.
        if (this.OnClick != null)
        {
            this.OnClick();
        }

        // With OnClickOkToClose false the window stays open and both counts stay as they were, so
        // a second click runs the action again.
        if (this.OnClickOkToClose)
        {
            this.DoClose();
        }
    }

    /// <summary>
    /// Mirrors OnButtonClick for the cancel button, the cancel flag and OnClickCancelToClose.
    /// </summary>
    public void OnBtnClickCancel()
    {
        if (this.OnClickCancelToClose)
        {
            UICamera.DecRaycastForceEnableCount();
        }

        if (_OpenForCoroutine)
        {
            _CancelButtonHasClicked = true;
        }
        else if (this.OnClickCancelToClose)
        {
            _OpenWindowCount--;
        }

        if (this.OnCancel != null)
        {
            this.OnCancel();
        }

        if (this.OnClickCancelToClose)
        {
            this.DoClose();
        }

        // For the two quit types the application quits after the cancel action, even when
        // OnClickCancelToClose kept the window open.
        if (_LastWindowType == BasicTipWindowType.Retry_QuitApp || _LastWindowType == BasicTipWindowType.Relogin_QuitApp)
        {
            Application.Quit();
        }
    }

    private void DoClose()
    {
        base.gameObject.SetActive(false);
        UnityEngine.Object.Destroy(base.gameObject);
        // The static reference is cleared whichever window is closing.
        _NetTipWindow = null;
    }

    /// <summary>
    /// Prefab cached by CreateWindow.
    /// </summary>
    private static UnityEngine.Object PrefabWindow;
    /// <summary>
    /// Count of open dialogs in both modes; hasAnyOpenDialog is true while it is above zero.
    /// </summary>
    private static int _OpenWindowCount = 0;       
    /// <summary>
    /// Set for each window; true when TryShowCoroutineDialog opened it.
    /// </summary>
    private bool _OpenForCoroutine = false;         
    /// <summary>
    /// Click flags shared by the coroutine dialog, read by IsOkClicked and IsCancelClicked.
    /// </summary>
    private static bool _OKButtonHasClicked = false;     
    private static bool _CancelButtonHasClicked = false; 
    private static BasicTipWindow _NetTipWindow;    
    /// <summary>
    /// Handle counter; it starts at 0, so the first coroutine handle is 1.
    /// </summary>
    private static int _LastTipWindowHandle = 0;   
    /// <summary>
    /// Layout of this window, checked by OnBtnClickCancel to decide whether to quit.
    /// </summary>
    private BasicTipWindowType _LastWindowType;
}
