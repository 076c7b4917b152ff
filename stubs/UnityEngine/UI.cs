// Stand-in for the Unity engine: the UI components, pointer events and UnityEvent.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI {

    public class Graphic : MonoBehaviour {
        public Color color = Color.white;
    }

    public class Text : Graphic {
        public string text;
    }

    public class Image : Graphic {
        public Sprite sprite;
    }

    public class Button : MonoBehaviour {
        public UnityEvent onClick = new UnityEvent();
        /// <summary>The graphic that shows the button's state.</summary>
        public Image image;

        public virtual void OnPointerDown(PointerEventData eventData) {
        }

        public virtual void OnPointerUp(PointerEventData eventData) {
        }
    }
}

namespace UnityEngine.EventSystems {

    public class PointerEventData {
        public Vector2 position;
    }
}

namespace UnityEngine.Events {

    public delegate void UnityAction();

    public class UnityEvent {
        private readonly List<UnityAction> _listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) {
            _listeners.Add(call);
        }

        public void RemoveAllListeners() {
            _listeners.Clear();
        }

        /// <summary>Calls the listeners as they were when it began, as a listener may rebind its
        /// own event.</summary>
        public void Invoke() {
            foreach (var call in _listeners.ToArray()) {
                call();
            }
        }
    }
}
