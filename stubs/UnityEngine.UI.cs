// Stand-in for Unity's UI: Graphic, Image, Button and HorizontalLayoutGroup, with only what the game and the player call.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class VertexHelper
    {
        public int currentVertCount { get; internal set; }

        public void Clear()
        {
            currentVertCount = 0;
        }
    }

    public class Graphic : MonoBehaviour
    {
        public virtual void SetMaterialDirty()
        {
        }

        public virtual void SetVerticesDirty()
        {
        }

        /// <summary>
        /// By default a graphic draws its rect: one quad.
        /// </summary>
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            vh.currentVertCount = 4;
        }

        /// <summary>
        /// Builds the mesh as the canvas would and says how many vertices it has.
        /// </summary>
        public int Draw()
        {
            VertexHelper vh = new VertexHelper();
            OnPopulateMesh(vh);
            return vh.currentVertCount;
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    /// <summary>
    /// A tap calls the listeners only while the button is interactable.
    /// </summary>
    public class Button : MonoBehaviour, IPointerClickHandler
    {
        public class ButtonClickedEvent
        {
            List<Action> listeners = new List<Action>();

            public void AddListener(Action call)
            {
                listeners.Add(call);
            }

            public void Invoke()
            {
                listeners.ForEach(call => call());
            }
        }

        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            if (interactable && enabled)
            {
                onClick.Invoke();
            }
        }
    }

    /// <summary>
    /// Lays its children side by side from its own origin, each as wide as its sizeDelta.
    /// </summary>
    public class HorizontalLayoutGroup : MonoBehaviour
    {
        void Update()
        {
            float x = 0;
            foreach (RectTransform child in transform)
            {
                child.localPosition = new Vector3(x, child.localPosition.y, child.localPosition.z);
                x += child.sizeDelta.x;
            }
        }
    }
}
