// Stand-in for Unity's GameObject, not Unity: a named object of the scene, with a tag, a parent, children and components.
using System.Collections.Generic;

namespace UnityEngine {
	public class GameObject {
		public string name;
		public string tag = "Untagged";
		public GameObject parent;
		public List<GameObject> children = new List<GameObject> ();
		public List<Component> components = new List<Component> ();
		bool active = true;

		/// <summary>
		/// Unity takes component types after the name; this stub takes a parent.
		/// </summary>
		public GameObject (string name, GameObject parent = null) {
			this.name = name;
			this.parent = parent;
			if (parent != null) {
				parent.children.Add (this);
			}
			Engine.scene.Add (this);
		}

		public bool activeInHierarchy {
			get { return active && (parent == null || parent.activeInHierarchy); }
		}

		/// <summary>
		/// Only sets the flag, while Unity also runs OnEnable or OnDisable.
		/// </summary>
		public void SetActive (bool value) {
			active = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component component in components) {
				if (component is T) {
					return (T)component;
				}
			}
			return null;
		}

		// itself first, then its active children
		public T GetComponentInChildren<T> () where T : Component {
			T found = GetComponent<T> ();
			foreach (GameObject child in children) {
				if (found == null && child.active) {
					found = child.GetComponentInChildren<T> ();
				}
			}
			return found;
		}

		public void SendMessage (string methodName) {
			foreach (Component component in components.ToArray ()) {
				component.Call (methodName, null);
			}
		}
	}
}
