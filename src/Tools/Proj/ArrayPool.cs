/*
 * Keeps shared pools of arrays, one pair per element type, so callers can reuse buffers instead of
 * allocating new ones each time. Each pair has a fixed-step pool for small lengths and a pool for
 * large lengths whose slot sizes grow by half again from a base. The public ReAlloc and Free
 * methods choose between the two by comparing lengths with the small pool's maxVal. Init must run
 * first, because every pool field stays null until then. A ReAlloc can hand back an array longer
 * than asked for, and Free files an array into the slot that matches its length.
 */
using UnityEngine;
using System.Collections.Generic;

///池大小是固定的或者倍数增长，尽量避免大数量累计成一个单步大小为2000的FixStepGrowArrayList

public class ArrayPool
{
    /// <summary>
    /// Pool for lengths 1.._Max, with one stack per bucket of _Step lengths. Bucket i covers
    /// lengths i*_Step+1 through (i+1)*_Step, and new arrays made for it are (i+1)*_Step long.
    /// </summary>
    private class FixStepGrowArrayList<T>
    {
        /// <summary>
        /// Indexed by bucket number. A stack is created only on the first Free into that bucket, so
        /// entries can be null.
        /// </summary>
        private Stack<T[]>[] _List;
        private int _Max;
        private int _Step;

        public void Init(int _maxVal, int _step)
        {
            _Step = _step;
            // One bucket more than maxVal/step, so the top length still has a slot. Init(256, 6)
            // gives 43 buckets and _Max 258, Init(256, 4) gives 65 and 260, and Init(100, 1) gives
            // 101 and 101.
            int slotNumber = _maxVal / _step + 1;
            _List = new Stack<T[]>[slotNumber];
            _Max = _step * slotNumber;
        }

        public int maxVal
        {
            get
            {
                return _Max;
            }
        }

        /// <summary>
        /// Empties every stack that exists and leaves the pooled arrays to the garbage collector.
        /// The stacks and the bucket array themselves remain.
        /// </summary>
        public void FlushObjectPool()
        {
            foreach (var item in _List)
            {
                if (item != null)
                {
                    item.Clear();
                }
            }
        }

        /// <summary>
        /// Keeps the current array when len falls in its bucket, that is Length - _Step &lt; len
        /// &lt;= Length; with step 4 and Length 12 that means len 9..12. Otherwise the old array
        /// goes back to the pool and a new one is taken. A null item just allocates.
        /// </summary>
        public void ReAlloc(ref T[] item, int len)
        {
            if (item != null)
            {
                if (item.Length >= len && item.Length - _Step < len)
                {
                    return;
                }
                Free(item);
            }

            item = Alloc(len);
        }
        public T[] Alloc(int len)
        {
            // Bucket and rounded length: with step 6, len 10 gives slotIndex 1 and eigen 12. Both
            // are computed before the range check but only used when len is in range.
            int slotIndex = (len - 1) / _Step;
            //长度初始值
            int eigen = (slotIndex + 1) * _Step;
            // Lengths outside 1.._Max bypass the pool and get an array of exactly len.
            if (len > _Max || len < 1)
            {
                return new T[len];
            }
            else
            {
                // A popped array is handed out as is, so it still holds the values of its last
                // user.
                Stack<T[]> _Stack = _List[slotIndex]; ;
                if (_Stack != null && _Stack.Count > 0)
                {
                    T[] ary = _Stack.Pop();
                    return ary;
                }
                else
                {
                    return new T[eigen];
                }
            }
        }

        /// <summary>
        /// Arrays outside 1.._Max are not pooled. item must not be null, since its Length is read.
        /// </summary>
        public void Free(T[] item)
        {
            if (item.Length > _Max || item.Length < 1)
            {
                return;
            }

            // Filed by its own length, using the same bucket formula as Alloc.
            int slotIndex = (item.Length - 1) / _Step;
            Stack<T[]> _Stack = _List[slotIndex];
            if (_Stack == null)
            {
                _Stack = new Stack<T[]>();
                _List[slotIndex] = _Stack;
            }
            _Stack.Push(item);
        }
    }

    /// <summary>
    /// Pool for lengths _Base.._Max whose slot sizes grow by half each step from _Base. Slot i
    /// hands out arrays of the i-th size in that series.
    /// </summary>
    private class TimesGrowArrayList<T>
    {
        private Stack<T[]>[] _List;
        private int _Base;
        private int _Max;
        public void Init(int _maxVal, int _baseVal)
        {
            _Base = _baseVal;
            _Max = _maxVal;

            // Always _SmallIndexLen (30) slots, whatever _Max is. With base 256 and max 65536, the
            // highest index reached is 14.
            _List = new Stack<T[]>[_SmallIndexLen];
        }

        public void FlushObjectPool()
        {
            foreach (var item in _List)
            {
                if (item != null)
                {
                    item.Clear();
                }
            }
        }

        /// <summary>
        /// Keeps the current array while len lies between about half its Length and its full
        /// Length; for Length 576 that is 288..576. Otherwise it frees the array and allocates
        /// again.
        /// </summary>
        public void ReAlloc(ref T[] item, int len)
        {
            if (item != null)
            {
                if (item.Length >= len && item.Length - (item.Length >> 1) <= len)
                {
                    return;
                }
                Free(item);
            }
            item = Alloc(len);
        }

        public T[] Alloc(int len)
        {
            int slotLength = 0;
            int slotIndex = GetSlotIndex(len, ref slotLength);
            // Out-of-range lengths get an exact-size array outside the pool. GetSlotIndex has
            // already run, but its result goes unused in that case.
            if (len > _Max || len < _Base)
            {
                return new T[len];
            }
            Stack<T[]> _Stack = _List[slotIndex];
            if (_Stack != null && _Stack.Count > 0)
            {
                T[] ary = _Stack.Pop();
                return ary;
            }
            else
            {
                // New arrays take the slot's full size, so len 300 with base 256 yields 384
                // elements.
                return new T[slotLength];
            }
        }
        public void Free(T[] item)
        {
            // Same range test as Alloc: lengths outside _Base.._Max are not kept.
            if (item.Length > _Max || item.Length < _Base)
            {
                return;
            }
            int slotLength = 0;
            int slotIndex = GetSlotIndex(item.Length, ref slotLength);

            Stack<T[]> _Stack = _List[slotIndex];
            if (_Stack == null)
            {

                _Stack = new Stack<T[]>();
                _List[slotIndex] = _Stack;
            }
            _Stack.Push(item);
        }
        /// <summary>
        /// Walks the series from _Base, adding half each time with an integer shift, until the size
        /// reaches len. It returns the number of steps and passes the size out through slotLength.
        /// Base 256 gives 256, 384, 576, 864, …, so len 256 maps to slot 0 and len 577 maps to slot
        /// 3 with length 864.
        /// </summary>
        private int GetSlotIndex(int len, ref int slotLength)
        {
            slotLength = _Base;
            int slotIndex = 0;
            while (slotLength < len)
            {
                slotLength = slotLength + (slotLength >> 1);
                slotIndex++;
            }
            return slotIndex;
        }
    }

    private static FixStepGrowArrayList<CombineInstance> _CombineInstanceList;
    private static FixStepGrowArrayList<Material> _MaterialSmallList;
    private static FixStepGrowArrayList<int> _SmallIntList;

    /// <summary>
    /// Slot count for every TimesGrowArrayList.
    /// </summary>
    private const int _SmallIndexLen = 30;
    private const int _SmallIndexStep = 3;
    /// <summary>
    /// ReAllocMergedIndexList chooses between this small pool and the large pool below by comparing
    /// with the small pool's maxVal.
    /// </summary>
    private static FixStepGrowArrayList<int> _MergedSmallIndexList;
    private static TimesGrowArrayList<int> _MergedLargeIndexList;

    private static FixStepGrowArrayList<Color32> _Color32SmallList;
    private static TimesGrowArrayList<Color32> _Color32LargeList;
    private static FixStepGrowArrayList<Vector3> _Vector3SmallList;
    private static TimesGrowArrayList<Vector3> _Vector3LargeList;
    private static FixStepGrowArrayList<Vector2> _Vector2SmallList;
    private static TimesGrowArrayList<Vector2> _Vector2LargeList;

 
    public static Shader defaultNGUIShader;

    public static Vector3[] emptyVector3For_SS_TERMINATOR4 = new Vector3[5];
    public static Vector3[] emptyVector3For_SS_TERMINATOR2 = new Vector3[4];
    public static Material[] emptyMaterialFor_SS = new Material[0];

    /// <summary>
    /// Builds every pool. Later calls return at once because _MergedSmallIndexList is already set.
    /// Every other static method here dereferences these fields, so Init has to come first.
    /// </summary>
    public static void Init()
    {
        if (_MergedSmallIndexList != null)
        {
            return;
        }

        // Shader.Find returns null if the shader is not included in the build.
        defaultNGUIShader = Shader.Find("Unlit/Transparent Colored");


        _MergedSmallIndexList = new FixStepGrowArrayList<int>();
        // Small pools cover 1..258 with step 6, or 1..260 with step 4. The large pools run from
        // base 256 up to 65536, so every length above a small maxVal, up to 65536, falls in the
        // large range.
        _MergedSmallIndexList.Init(256, 6);
        _MergedLargeIndexList = new TimesGrowArrayList<int>();
        _MergedLargeIndexList.Init(256*256, 256);

        _Color32SmallList = new FixStepGrowArrayList<Color32>();
        _Color32SmallList.Init(256, 4);
        _Color32LargeList = new TimesGrowArrayList<Color32>();
        _Color32LargeList.Init(256*256, 256);

        _Vector3SmallList = new FixStepGrowArrayList<Vector3>();
        _Vector3SmallList.Init(256, 4);
        _Vector3LargeList = new TimesGrowArrayList<Vector3>();
        _Vector3LargeList.Init(256*256, 256);

        _Vector2SmallList = new FixStepGrowArrayList<Vector2>();
        _Vector2SmallList.Init(256, 4);
        _Vector2LargeList = new TimesGrowArrayList<Vector2>();
        _Vector2LargeList.Init(256*256, 256);


        // Step 1 gives one slot per length 1..101, so these pools only reuse arrays of exactly the
        // requested length.
        _SmallIntList = new FixStepGrowArrayList<int>();
        _SmallIntList.Init(100, 1);

        _MaterialSmallList = new FixStepGrowArrayList<Material>();
        _MaterialSmallList.Init(100, 1);
        
    }

    /// <summary>
    /// Requires Init. Clears the ten pools that Init created.
    /// </summary>
    public static void FlushObjectPool()
    {
        _MergedSmallIndexList.FlushObjectPool();
        _MergedLargeIndexList.FlushObjectPool();
        _MaterialSmallList.FlushObjectPool();
        _SmallIntList.FlushObjectPool();
        _Vector2LargeList.FlushObjectPool();
        _Vector2SmallList.FlushObjectPool();
        _Vector3LargeList.FlushObjectPool();
        _Vector3SmallList.FlushObjectPool();
        _Color32SmallList.FlushObjectPool();
        _Color32LargeList.FlushObjectPool();

    }

    /// <summary>
    /// With step 1, the current array is kept only when its Length equals len.
    /// </summary>
    public static void ReAllocMiniIntList(ref int[] item, int len)
    {
        _SmallIntList.ReAlloc(ref item, len);
    }
    public static void FreeMiniIntList(int[] item)
    {
        _SmallIntList.Free(item);
    }

    public static void ReAllocMaterialList(ref Material[] item, int len)
    {
        _MaterialSmallList.ReAlloc(ref item, len);
    }
    /// <summary>
    /// item must not be null. Its entries are nulled before pooling so a waiting array holds no
    /// Material references. Arrays longer than 101 are cleared but not pooled.
    /// </summary>
    public static void FreeMaterialList(Material[] item)
    {
        for (int i = 0; i < item.Length; ++i)//清除数组的引用
        {
            item[i] = null;
        }
        _MaterialSmallList.Free(item);
    }


    /// <summary>
    /// 不能保证冗余数据为0，返回一个实际长度更大的大数组可能导致渲染错乱
    /// </summary>
    public static void clearRedunantPart(int[] item, int redunantStart)
    {
        // Zeroes everything from redunantStart to the end. If redunantStart is at or past Length,
        // nothing changes.
        for (int i = redunantStart; i < item.Length; ++i)
        {
            item[i] = 0;
        }
    }

    /// <summary>
    /// Chooses the pool by where the old length and the new len stand against the small pool's
    /// maxVal of 258. If both are on the same side, that pool's ReAlloc decides. If item is null or
    /// the two lengths fall on opposite sides, the old array is freed to its own pool and a fresh
    /// one is taken from the pool for len. Finally the tail past len is zeroed: len 10 from the
    /// step-6 pool yields 12 elements with the last 2 set to 0.
    /// </summary>
    public static void ReAllocMergedIndexList(ref int[] item, int len)
    {
        // Stays true when no same-side ReAlloc ran, that is when item was null or the lengths fall
        // on opposite sides of maxVal.
        bool foundInPool = true;
        if (item != null)
        {
            if (item.Length <= _MergedSmallIndexList.maxVal && len <= _MergedSmallIndexList.maxVal)
            {
                _MergedSmallIndexList.ReAlloc(ref item, len);
                foundInPool = false;
            }
            else if (item.Length > _MergedSmallIndexList.maxVal && len > _MergedSmallIndexList.maxVal)
            {
                _MergedLargeIndexList.ReAlloc(ref item, len);
                foundInPool = false;
            }
        }

        if (foundInPool)
        {
            if (len > _MergedSmallIndexList.maxVal)
            {
                // Here a non-null item is at most maxVal long, so it goes back to the small pool.
                if (item != null)
                {
                    _MergedSmallIndexList.Free(item);
                }
                item = _MergedLargeIndexList.Alloc(len);
            }
            else
            {

                // Mirror case: len fits the small pool, so a non-null item is longer than maxVal
                // and goes back to the large pool.
                if (item != null)
                {
                    _MergedLargeIndexList.Free(item);
                }
                item = _MergedSmallIndexList.Alloc(len);
            }
        }
        clearRedunantPart(item, len);
    }
    /// <summary>
    /// Routes by length. The chosen pool still drops lengths outside its own range.
    /// </summary>
    public static void FreeMergedIndexList(int[] item)
    {
        if (item.Length <= _MergedSmallIndexList.maxVal)
        {
            _MergedSmallIndexList.Free(item);
        }
        else
        {
            _MergedLargeIndexList.Free(item);
        }
    }

    /// <summary>
    /// Same routing as ReAllocMergedIndexList. When the lengths fall on opposite sides, the old
    /// array is freed through FreeColor32List and the method recurses with item null, landing in
    /// one of the Alloc branches. The tail past len is not zeroed, so callers see whatever the
    /// pooled array held.
    /// </summary>
    public static void ReAllocColor32List(ref Color32[] item, int len)
    {
        if (item != null)
        {
            if (item.Length <= _Color32SmallList.maxVal && len <= _Color32SmallList.maxVal)
            {
                _Color32SmallList.ReAlloc(ref item, len);
            }
            else if (item.Length > _Color32SmallList.maxVal && len > _Color32SmallList.maxVal)
            {
                _Color32LargeList.ReAlloc(ref item, len);
            }
            else
            {
                FreeColor32List(item);
                item = null;
                ReAllocColor32List(ref item, len);
            }
        }
        else if (len > _Color32SmallList.maxVal)
        {
            if (item != null)
            {
                _Color32SmallList.Free(item);
            }
            item = _Color32LargeList.Alloc(len);
        }
        else
        {
            if (item != null)
            {
                _Color32LargeList.Free(item);
            }
            item = _Color32SmallList.Alloc(len);
        }
    }
    public static void FreeColor32List(Color32[] item)
    {
        if (item.Length <= _Color32SmallList.maxVal)
        {
            _Color32SmallList.Free(item);
        }
        else
        {
            _Color32LargeList.Free(item);
        }
    }

    /// <summary>
    /// Same routing as ReAllocColor32List, for Vector3 arrays against the step-4 small pool's
    /// maxVal of 260.
    /// </summary>
    public static void ReAllocVector3List(ref Vector3[] item, int len)
    {
        if (item != null)
        {
            if (item.Length <= _Vector3SmallList.maxVal && len <= _Vector3SmallList.maxVal)
            {
                _Vector3SmallList.ReAlloc(ref item, len);
            }
            else if (item.Length > _Vector3SmallList.maxVal && len > _Vector3SmallList.maxVal)
            {
                _Vector3LargeList.ReAlloc(ref item, len);
            }
            else
            {
                FreeVector3List(item);
                item = null;
                ReAllocVector3List(ref item, len);
            }
        }
        else if (len > _Vector3SmallList.maxVal)
        {
            if (item != null)
            {
                _Vector3SmallList.Free(item);
            }
            item = _Vector3LargeList.Alloc(len);
        }
        else
        {
            if (item != null)
            {
                _Vector3LargeList.Free(item);
            }
            item = _Vector3SmallList.Alloc(len);
        }
    }
    public static void FreeVector3List(Vector3[] item)
    {
        if (item.Length <= _Vector3SmallList.maxVal)
        {
            _Vector3SmallList.Free(item);
        }
        else
        {
            _Vector3LargeList.Free(item);
        }
    }


    /// <summary>
    /// Same routing as ReAllocColor32List, for Vector2 arrays against a maxVal of 260.
    /// </summary>
    public static void ReAllocVector2List(ref Vector2[] item, int len)
    {
        if (item != null)
        {
            if (item.Length <= _Vector2SmallList.maxVal && len <= _Vector2SmallList.maxVal)
            {
                _Vector2SmallList.ReAlloc(ref item, len);
            }
            else if (item.Length > _Vector2SmallList.maxVal && len > _Vector2SmallList.maxVal)
            {
                _Vector2LargeList.ReAlloc(ref item, len);
            }
            else
            {
                FreeVector2List(item);
                item = null;
                ReAllocVector2List(ref item, len);
            }
        }
        else if (len > _Vector2SmallList.maxVal)
        {
            if (item != null)
            {
                _Vector2SmallList.Free(item);
            }
            item = _Vector2LargeList.Alloc(len);
        }
        else
        {
            if (item != null)
            {
                _Vector2LargeList.Free(item);
            }
            item = _Vector2SmallList.Alloc(len);
        }
    }
    public static void FreeVector2List(Vector2[] item)
    {
        if (item.Length <= _Vector2SmallList.maxVal)
        {
            _Vector2SmallList.Free(item);
        }
        else
        {
            _Vector2LargeList.Free(item);
        }
    }
}
