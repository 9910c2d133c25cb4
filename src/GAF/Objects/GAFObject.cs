/*
 * GAF object component whose reload turns off light probes, reflection probes and both shadow
 * settings before the base reload runs, so the sprite renders unlit by probes and shadowless.
 */
#pragma warning disable 0168
#pragma warning disable 0219

using UnityEngine;

using GAF.Objects.Data;
using GAF.Timelines;
using GAF.Assets;
using GAFInternal.Objects;

namespace GAF.Objects
{
    [AddComponentMenu("")]
    [ExecuteInEditMode]
    [DisallowMultipleComponent]
    public class GAFObject : GAFObjectInternal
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
