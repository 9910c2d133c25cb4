/*
 * Renderer and cleanup settings for the baked-object manager. Before the base reload runs, reload
 * turns off light probes, reflection probes, shadow casting and shadow receiving. deepClear first
 * removes the controller from each baked object in m_BakedObjects and then lets the base class
 * clear.
 */
using UnityEngine;

using GAF.Objects.Data;
using GAF.Objects.Commands.Data;
using GAF.Timelines;
using GAF.Assets;
using GAF.Events;
using GAF.Internal.Baking;

#pragma warning disable 0168
#pragma warning disable 0219

namespace GAF.Objects
{
    [System.Serializable]
    [AddComponentMenu("")]
    [ExecuteInEditMode]
    [DisallowMultipleComponent]
    public class GAFBakedObjectsManager : GAFInternal.Objects.GAFBakedObjectsManagerInternal<GAFBakedObject>
    {
        public override void reload()
        {
            cachedRenderer.useLightProbes = false;
            cachedRenderer.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
            cachedRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            cachedRenderer.receiveShadows = false;

            base.reload();
        }

        public override void deepClear()
        {
            foreach (GAFBakedObject _BakedObject in m_BakedObjects)
            {
                _BakedObject.removeController();
            }
            base.deepClear();
        }
    }
}
