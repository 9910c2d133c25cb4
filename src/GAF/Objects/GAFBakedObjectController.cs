/*
 * Component that holds the GAFBakedObject passed to init; the private setter makes init the only
 * way to set it.
 */
using System;
using UnityEngine;

using GAF.Assets;
using GAF.Timelines;
using GAF.Objects.Data;
using GAF.Objects.Commands.Data;
using GAF.Events;
using GAF.Geometry;
using GAF.Baking;

namespace GAF.Objects
{
    [System.Serializable]
    [AddComponentMenu("")]
    [DisallowMultipleComponent]
    [ExecuteInEditMode]
    public class GAFBakedObjectController : MonoBehaviour
    {
        public GAFBakedObject bakedObject
        {
            get;
            private set;
        }

        public void init(GAFBakedObject _Object)
        {
            bakedObject = _Object;
        }

        /// <summary>
        /// Empty body, so updating to a mesh and material has no effect here.
        /// </summary>
        public void updateToState(Mesh _Mesh, Material _Material)
        {
        }
    }
}
