/*
 * Object manager whose reload applies the same renderer settings as GAFObject, with probes and
 * shadows off, before calling the base reload of GAFObjectsManagerInternal.
 */
using UnityEngine;

using GAF.Objects.Data;
using GAF.Objects.Commands.Data;
using GAF.Timelines;
using GAF.Assets;
using GAF.Events;
using GAFInternal.Objects;

#pragma warning disable 0168
#pragma warning disable 0219

namespace GAF.Objects
{
    [System.Serializable]
    [AddComponentMenu("")]
    [ExecuteInEditMode]
    [DisallowMultipleComponent]
    public class GAFObjectsManager : GAFObjectsManagerInternal<GAFObject>
    {
        public override void reload()
        {
            cachedRenderer.useLightProbes = false;
            cachedRenderer.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
            cachedRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            cachedRenderer.receiveShadows = false;

            base.reload();
        }
    }
}
