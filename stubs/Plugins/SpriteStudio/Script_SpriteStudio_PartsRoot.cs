// SpriteStudio stand-in: the root component of a SpriteStudio animation object; it plays the animations of its data with time and draws nothing.
using Library_SpriteStudio;
using UnityEngine;

public class Script_SpriteStudio_PartsRoot : MonoBehaviour
{
    public enum PlayStyle
    {
        NO_CHANGE,
    }

    public Material[] TableMaterial;
    public Script_SpriteStudio_AnimationReferenced SpriteStudioDataReferenced;
    // The node of the data that is this root's part.
    public int ID;
    // What the object plays when it starts, unless it was told to play before: the animation and its times (0: a loop).
    public int AnimationNo;
    public int TimesPlay;

    public FunctionCallBackPlayEnd FunctionPlayEnd;
    public FunctionCallBackUserData FunctionUserData;

    public AnimationData SpriteStudioData { get; set; }
    public AnimationInformationPlay[] ListInformationPlay { get; set; }

    bool _Initialized;
    Script_SpriteStudio_DrawManagerView _DrawManagerView;

    // The play: animation, frame range, times, speed; elapsed counts frames from the range's start in this round.
    int _PlaySerial;
    bool _Playing;
    bool _Paused;
    int _AnimationNo = -1;
    int _FrameFirst;
    int _FrameLast;
    int _TimesPlay;
    int _TimesPlayed;
    float _RateTime = 1f;
    float _Elapsed;
    int _FrameNextDecode;

    public Script_SpriteStudio_DrawManagerView DrawManagerView
    {
        set
        {
            if (_DrawManagerView != null)
            {
                _DrawManagerView.PartsRootRemove(this);
            }
            _DrawManagerView = value;
            if (_DrawManagerView != null)
            {
                _DrawManagerView.PartsRootAdd(this);
            }
        }
    }

    void Start()
    {
        CheckInitialize();
    }

    // Takes the tables of the shared data and starts the first play, once.
    public void CheckInitialize()
    {
        if (_Initialized)
        {
            return;
        }
        _Initialized = true;
        if (SpriteStudioDataReferenced != null)
        {
            if (ListInformationPlay == null)
            {
                ListInformationPlay = SpriteStudioDataReferenced.ListInformationAnimation;
            }
            if (SpriteStudioData == null)
            {
                SpriteStudioData = SpriteStudioDataReferenced.DataGetNode(ID);
            }
        }
        if (!_Playing)
        {
            AnimationPlay(AnimationNo, TimesPlay, 0, 1f, PlayStyle.NO_CHANGE, string.Empty, int.MinValue, string.Empty, int.MaxValue);
        }
    }

    // Back to a stopped object that nobody listens to or draws, as it goes to a pool or away.
    public void Reset()
    {
        _PlaySerial++;
        _Playing = false;
        _Paused = false;
        FunctionPlayEnd = null;
        FunctionUserData = null;
        DrawManagerView = null;
    }

    public int AnimationGetIndexNo(string name)
    {
        if (ListInformationPlay != null)
        {
            for (int i = 0; i < ListInformationPlay.Length; i++)
            {
                if (ListInformationPlay[i].Name == name)
                {
                    return i;
                }
            }
        }
        return -1;
    }

    // Plays animation no timesPlay times (0: a loop) from the start label's frame to the end label's (the animation's
    // ends when empty), moved by the offsets (int.MinValue/int.MaxValue: none), beginning frameInitial frames in.
    // A rate of 0 plays at the animation's own speed.
    public bool AnimationPlay(int no, int timesPlay, int frameInitial, float rateTime, PlayStyle style, string labelStart, int frameOffsetStart, string labelEnd, int frameOffsetEnd)
    {
        if (ListInformationPlay == null || no < 0 || no >= ListInformationPlay.Length)
        {
            return false;
        }
        AnimationInformationPlay info = ListInformationPlay[no];
        int first = LabelFrame(info, labelStart, info.FrameStart) + (frameOffsetStart == int.MinValue ? 0 : frameOffsetStart);
        int last = LabelFrame(info, labelEnd, info.FrameEnd) + (frameOffsetEnd == int.MaxValue ? 0 : frameOffsetEnd);
        first = Mathf.Clamp(first, info.FrameStart, info.FrameEnd);
        last = Mathf.Clamp(last, info.FrameStart, info.FrameEnd);
        if (last < first)
        {
            return false;
        }
        _PlaySerial++;
        _Playing = true;
        _Paused = false;
        _AnimationNo = no;
        _FrameFirst = first;
        _FrameLast = last;
        _TimesPlay = timesPlay;
        _TimesPlayed = 0;
        _RateTime = rateTime == 0f ? 1f : rateTime;
        _FrameNextDecode = Mathf.Clamp(frameInitial, 0, last - first);
        _Elapsed = _FrameNextDecode;
        return true;
    }

    static int LabelFrame(AnimationInformationPlay info, string label, int frameDefault)
    {
        int frame = string.IsNullOrEmpty(label) ? -1 : info.LabelGetFrame(label);
        return frame < 0 ? frameDefault : frame;
    }

    public bool AnimationCheckPlay()
    {
        return _Playing;
    }

    public bool AnimationCheckPause()
    {
        return _Paused;
    }

    public bool AnimationPause(bool flagSwitch)
    {
        if (!_Playing)
        {
            return false;
        }
        _Paused = flagSwitch;
        return true;
    }

    // Advances the play by the frame's time: the user data of each frame reached, and the end of each round.
    void Update()
    {
        if (!_Playing || _Paused)
        {
            return;
        }
        AnimationInformationPlay info = ListInformationPlay[_AnimationNo];
        int serial = _PlaySerial;
        int length = _FrameLast - _FrameFirst + 1;
        _Elapsed += Time.deltaTime * _RateTime * info.FramePerSecond;
        while (true)
        {
            int reached = Mathf.Min((int)_Elapsed, length - 1);
            for (; _FrameNextDecode <= reached; _FrameNextDecode++)
            {
                UserDataSend(_FrameFirst + _FrameNextDecode);
                if (serial != _PlaySerial || _Paused)
                {
                    return;
                }
            }
            if (_Elapsed < length)
            {
                return;
            }
            _TimesPlayed++;
            if (_TimesPlay > 0 && _TimesPlayed >= _TimesPlay)
            {
                _Playing = false;
                FunctionCallBackPlayEnd end = FunctionPlayEnd;
                if (end != null)
                {
                    end(gameObject);
                }
                return;
            }
            _Elapsed -= length;
            _FrameNextDecode = 0;
        }
    }

    void UserDataSend(int frame)
    {
        AnimationData data = SpriteStudioData;
        if (FunctionUserData == null || data == null || data.UserData == null)
        {
            return;
        }
        foreach (KeyFrame.ValueUser key in data.UserData)
        {
            if (key.AnimationNo == _AnimationNo && key.Frame == frame && FunctionUserData != null)
            {
                FunctionUserData(gameObject, data.Name, data, _AnimationNo, frame, key.Frame, key.Value, false);
            }
        }
    }
}
