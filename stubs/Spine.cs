// Stand-in for the Spine runtime (spine-csharp / spine-unity 3.x of the game's time) that plays
// the hero, monster and fairy animations. No skeleton is drawn: an animation is a name that
// plays for one second a loop (scaled by timeScale) and raises Complete at the end of each loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class AnimationState
    {
        public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);
        public event CompleteDelegate Complete;

        internal string m_Name;
        internal bool m_Loop;
        float m_Time;
        int m_Loops;

        public void SetAnimation(int trackIndex, string animationName, bool loop)
        {
            m_Name = animationName;
            m_Loop = loop;
            m_Time = 0;
            m_Loops = 0;
        }
        internal void Update(float delta)
        {
            if (m_Name == null || (!m_Loop && m_Loops > 0)) return;
            m_Time += delta;
            if (m_Time < 1f) return;
            m_Time -= 1f;
            m_Loops++;
            Complete?.Invoke(this, 0, m_Loops);
        }
        // The runtime names the playing animation here; the game's listeners switch on it.
        public override string ToString() { return m_Name ?? "<none>"; }
    }

    public class Skeleton
    {
        readonly Dictionary<string, Slot> m_Slots = new Dictionary<string, Slot>();
        public Slot FindSlot(string slotName)
        {
            if (!m_Slots.TryGetValue(slotName, out var slot)) m_Slots[slotName] = slot = new Slot();
            return slot;
        }
    }

    public class Slot
    {
        public float r = 1, g = 1, b = 1, a = 1;
    }

    public class SkeletonData { }
}

namespace Spine.Unity
{
    public class SkeletonRenderer : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        [NonSerialized] public Spine.Skeleton skeleton = new Spine.Skeleton();
        public virtual void Initialize(bool overwrite) { skeleton = new Spine.Skeleton(); }
    }

    public class SkeletonAnimation : SkeletonRenderer
    {
        [NonSerialized] public Spine.AnimationState state = new Spine.AnimationState();
        public bool loop = true;
        public float timeScale = 1f;
        public string AnimationName
        {
            get { return state.m_Name; }
            set { if (value != state.m_Name) state.SetAnimation(0, value, loop); }
        }
        void Update() { state.Update(Time.deltaTime * timeScale); }
    }

    public class SkeletonDataAsset : ScriptableObject
    {
        readonly Spine.SkeletonData m_Data = new Spine.SkeletonData();
        public Spine.SkeletonData GetSkeletonData(bool quiet) { return m_Data; }
    }
}
