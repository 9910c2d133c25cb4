// Stand-in for the GAF animation runtime: a movie clip that plays named sequences of a blank timeline, and the objects managers it reloads.
using System.Collections.Generic;
using UnityEngine;

namespace GAF.Core
{
    /// <summary>A named part of the timeline, from its first to its last frame.</summary>
    public class GAFSequence
    {
        public string name;
        public uint startFrame, endFrame;
        public GAFSequence(string name, uint startFrame, uint endFrame) { this.name = name; this.startFrame = startFrame; this.endFrame = endFrame; }
    }

    /// <summary>
    /// Plays the clip's timeline one frame a game frame, wrapping from the current sequence's last frame
    /// to its first. The asset is blank art: its sequences and the number of its objects.
    /// </summary>
    public class GAFMovieClip : MonoBehaviour
    {
        public List<GAFSequence> sequences = new List<GAFSequence>();
        public int objectsCount;
        GAFSequence _current;
        uint _frame = 1;
        bool _playing = true;

        GAFSequence Default
        {
            get
            {
                uint last = 1;
                foreach (GAFSequence s in sequences) if (s.endFrame > last) last = s.endFrame;
                return new GAFSequence("Default", 1, last);
            }
        }

        public GAFSequence currentSequence { get { return _current ?? (_current = Default); } }
        public uint currentFrameNumber { get { return _frame; } }
        public uint internalFrameNumber { get { return _frame; } set { _frame = value; } }

        public void setSequence(string name, bool play)
        {
            GAFSequence s = sequences.Find(q => q.name == name);
            if (s == null) return;
            if (currentSequence.name != name) { _current = s; _frame = s.startFrame; }
            if (play) _playing = true;
        }

        public void play() { _playing = true; }
        public void pause() { _playing = false; }

        void Start()
        {
            var manager = GetComponent<GAFInternal.Objects.IGAFObjectsManager>();
            if (manager != null) manager.reload();
        }

        void Update()
        {
            if (!_playing) return;
            if (_frame >= currentSequence.endFrame) _frame = currentSequence.startFrame;
            else _frame++;
        }
    }
}

namespace GAF.Objects
{
    /// <summary>An object drawn into its manager's mesh; its controller lives on a child object.</summary>
    public class GAFBakedObject
    {
        public GAFBakedObjectController controller { get; private set; }

        internal void addController(Transform parent, string name)
        {
            var go = new GameObject(name);
            go.transform.parent = parent;
            controller = go.AddComponent<GAFBakedObjectController>();
            controller.init(this);
        }

        public void removeController()
        {
            if (controller == null) return;
            Object.Destroy(controller.gameObject);
            controller = null;
        }
    }
}

namespace GAFInternal.Objects
{
    public interface IGAFObjectsManager { void reload(); }

    public class GAFObjectInternal : MonoBehaviour
    {
        public Renderer cachedRenderer { get { return GetComponent<Renderer>(); } }
        public virtual void reload() { }
    }

    /// <summary>Gives each object of the clip a child with its renderer, then reloads them.</summary>
    public class GAFObjectsManagerInternal<ObjectType> : MonoBehaviour, IGAFObjectsManager where ObjectType : GAFObjectInternal
    {
        protected List<ObjectType> m_Objects = new List<ObjectType>();
        public Renderer cachedRenderer { get { return GetComponent<Renderer>(); } }

        public virtual void reload()
        {
            for (int i = m_Objects.Count; i < GetComponent<GAF.Core.GAFMovieClip>().objectsCount; i++)
            {
                var child = new GameObject("obj_" + i);
                child.transform.parent = transform;
                child.AddComponent<MeshRenderer>();
                m_Objects.Add(child.AddComponent<ObjectType>());
            }
            foreach (ObjectType o in m_Objects) o.reload();
        }
    }

    /// <summary>Clears its old baked objects, then bakes one with a controller for each object of the clip.</summary>
    public class GAFBakedObjectsManagerInternal<ObjectType> : MonoBehaviour, IGAFObjectsManager where ObjectType : GAF.Objects.GAFBakedObject, new()
    {
        protected List<ObjectType> m_BakedObjects = new List<ObjectType>();
        public Renderer cachedRenderer { get { return GetComponent<Renderer>(); } }

        public virtual void reload()
        {
            deepClear();
            for (int i = 0; i < GetComponent<GAF.Core.GAFMovieClip>().objectsCount; i++)
            {
                var o = new ObjectType();
                o.addController(transform, "obj_" + i);
                m_BakedObjects.Add(o);
            }
        }

        public virtual void deepClear() { m_BakedObjects.Clear(); }
    }
}

namespace GAF.Assets { }
namespace GAF.Timelines { }
namespace GAF.Objects.Data { }
namespace GAF.Objects.Commands.Data { }
namespace GAF.Events { }
namespace GAF.Geometry { }
namespace GAF.Baking { }
namespace GAF.Internal.Baking { }
namespace GAF.Controllers { }
namespace GAF.Animation { }
