// Stand-in for the Unity engine: its objects, components, player loop, physics ray, clocks, input,
// PlayerPrefs and the renderer's GUI and gizmo calls, which write to the console. Unity is not
// rebuilt here; this holds only the members that the scripts, the example and the tests call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// Only a null reference is false here, whereas Unity also gives false for an object that
		/// has been destroyed.
		/// </summary>
		public static implicit operator bool(Object _obj) {
			return !ReferenceEquals(_obj, null);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

		public void SendMessage(string _strMethod, object _objValue = null, SendMessageOptions _options = SendMessageOptions.RequireReceiver) {
			gameObject.SendMessage(_strMethod, _objValue, _options);
		}
	}

	public class MonoBehaviour : Component {
		internal bool mblnAwoken, mblnStarted;

		public void Invoke(string _strMethod, float _fDelay) {
			EnginePlayer.mlstInvokes.Add(Tuple.Create(this, _strMethod, Time.time + _fDelay));
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> mlstScene = new List<GameObject>();
		readonly List<Component> mlstComponents = new List<Component>();
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }

		public GameObject(string _strName) {
			name = _strName;
			activeSelf = true;
			transform = AddComponent<Transform>();
			mlstScene.Add(this);
		}

		internal bool IsLive { get { return activeSelf && mlstScene.Contains(this); } }
		internal IEnumerable<MonoBehaviour> Behaviours { get { return mlstComponents.OfType<MonoBehaviour>().ToList(); } }

		/// <summary>
		/// Only this object's own behaviours are switched. In Unity, deactivating a parent also
		/// disables its children's behaviours. Here children stay live, because only their own
		/// activeSelf is checked.
		/// </summary>
		public void SetActive(bool _blnActive) {
			if (activeSelf == _blnActive) return;
			activeSelf = _blnActive;
			foreach (MonoBehaviour objBehaviour in Behaviours) {
				if (_blnActive) Wake(objBehaviour);
				else EnginePlayer.Call(objBehaviour, "OnDisable");
			}
		}

		public T AddComponent<T>() where T : Component, new() {
			T objComponent = new T();
			objComponent.gameObject = this;
			mlstComponents.Add(objComponent);
			if (activeSelf && objComponent is MonoBehaviour) Wake(objComponent as MonoBehaviour);
			return objComponent;
		}

		static void Wake(MonoBehaviour _objBehaviour) {
			if (!_objBehaviour.mblnAwoken) {
				_objBehaviour.mblnAwoken = true;
				EnginePlayer.Call(_objBehaviour, "Awake");
			}
			EnginePlayer.Call(_objBehaviour, "OnEnable");
		}

		public T GetComponent<T>() { return mlstComponents.OfType<T>().FirstOrDefault(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		/// <summary>
		/// Inactive children are included here, while Unity's overload without arguments leaves out
		/// components on inactive objects.
		/// </summary>
		public T[] GetComponentsInChildren<T>() {
			return mlstComponents.OfType<T>().Concat(transform.mlstChildren.SelectMany(objChild => objChild.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		/// <summary>
		/// The options are ignored, so a message that nothing receives is silently dropped. Under
		/// RequireReceiver, Unity logs an error instead.
		/// </summary>
		public void SendMessage(string _strMethod, object _objValue = null, SendMessageOptions _options = SendMessageOptions.RequireReceiver) {
			object[] arrArgs = _objValue == null ? new object[0] : new[] { _objValue };
			foreach (MonoBehaviour objBehaviour in Behaviours) {
				EnginePlayer.Call(objBehaviour, _strMethod, arrArgs);
			}
		}

		public static GameObject FindGameObjectWithTag(string _strTag) {
			// A tag that no object carries gives null here. Unity gives null only for a tag that
			// is defined, and throws for one that is not.
			return mlstScene.FirstOrDefault(objGo => objGo.activeSelf && objGo.tag == _strTag);
		}
	}

	/// <summary>
	/// Positions are world positions; there is no rotation, so directions are world directions.
	/// </summary>
	public class Transform : Component {
		internal readonly List<Transform> mlstChildren = new List<Transform>();
		Transform mobjParent;
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent {
			get { return mobjParent; }
			set {
				if (mobjParent) mobjParent.mlstChildren.Remove(this);
				mobjParent = value;
				if (value) value.mlstChildren.Add(this);
			}
		}
		public Transform root { get { return mobjParent ? mobjParent.root : this; } }
		public Matrix4x4 localToWorldMatrix { get { return new Matrix4x4(position, localScale); } }

		/// <summary>
		/// The direction is returned as given, whereas Unity rotates it by the transform's
		/// rotation.
		/// </summary>
		public Vector3 TransformDirection(Vector3 _direction) { return _direction; }
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Collider : Component { }

	public class BoxCollider : Collider {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Collision {
		public Collider collider { get; private set; }
		public Collision(Collider _objCollider) { collider = _objCollider; }
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public static class Physics {
		/// <summary>
		/// The nearest active box that the ray enters within the distance; a box holding the origin is left out.
		/// </summary>
		public static bool Raycast(Vector3 _origin, Vector3 _direction, out RaycastHit _hit, float _fMaxDistance) {
			_hit = new RaycastHit();
			float fNearest = float.MaxValue;
			foreach (BoxCollider objBox in GameObject.mlstScene.Where(objGo => objGo.activeSelf).Select(objGo => objGo.GetComponent<BoxCollider>()).Where(objBox => objBox)) {
				float[] arrOrigin = _origin.ToArray(), arrDir = _direction.ToArray(), arrCenter = objBox.transform.position.ToArray();
				float[] arrSize = objBox.size.ToArray(), arrScale = objBox.transform.localScale.ToArray();
				float fEnter = float.MinValue, fExit = float.MaxValue;
				for (int i = 0; i < 3; i++) {
					float fHalf = Math.Abs(arrSize[i] * arrScale[i]) / 2;
					if (arrDir[i] == 0) {
						if (Math.Abs(arrOrigin[i] - arrCenter[i]) > fHalf) fExit = float.MinValue;
						continue;
					}
					float fLow = (arrCenter[i] - fHalf - arrOrigin[i]) / arrDir[i], fHigh = (arrCenter[i] + fHalf - arrOrigin[i]) / arrDir[i];
					fEnter = Math.Max(fEnter, Math.Min(fLow, fHigh));
					fExit = Math.Min(fExit, Math.Max(fLow, fHigh));
				}
				// fEnter counts lengths of the direction vector, which is not normalized as Unity
				// does. With direction (0,0,2), a box face 4 units ahead is entered at 2, so the
				// distance limit reaches twice as far.
				if (fEnter > 0 && fEnter <= fExit && fEnter <= _fMaxDistance && fEnter < fNearest) {
					fNearest = fEnter;
					_hit.transform = objBox.transform;
				}
			}
			return _hit.transform;
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float _x, float _y, float _z) { x = _x; y = _y; z = _z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		internal float[] ToArray() { return new[] { x, y, z }; }
		public override string ToString() { return FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})"); }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float _r, float _g, float _b, float _a) { r = _r; g = _g; b = _b; a = _a; }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public override string ToString() { return FormattableString.Invariant($"RGBA({r:F2}, {g:F2}, {b:F2}, {a:F2})"); }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float _x, float _y, float _width, float _height) { x = _x; y = _y; width = _width; height = _height; }
		public override string ToString() { return FormattableString.Invariant($"(x:{x:F2}, y:{y:F2}, width:{width:F2}, height:{height:F2})"); }
	}

	/// <summary>
	/// A translation and a scale; there is no rotation here.
	/// </summary>
	public struct Matrix4x4 {
		public Vector3 translation, scale;
		public Matrix4x4(Vector3 _translation, Vector3 _scale) { translation = _translation; scale = _scale; }
		public static Matrix4x4 identity { get { return new Matrix4x4(Vector3.zero, new Vector3(1, 1, 1)); } }
		public override string ToString() { return "move " + translation + " scale " + scale; }
	}

	/// <summary>
	/// The scene view's renderer: each call is written to the console.
	/// </summary>
	public static class Gizmos {
		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static void DrawCube(Vector3 _center, Vector3 _size) { Console.WriteLine("Gizmos cube " + _center + " size " + _size + " " + color + " " + matrix); }
		public static void DrawSphere(Vector3 _center, float _fRadius) { Console.WriteLine("Gizmos sphere " + _center + " radius " + _fRadius + " " + color); }
		public static void DrawWireSphere(Vector3 _center, float _fRadius) { Console.WriteLine("Gizmos wire sphere " + _center + " radius " + _fRadius + " " + color); }
		public static void DrawLine(Vector3 _from, Vector3 _to) { Console.WriteLine("Gizmos line " + _from + " to " + _to + " " + color); }
	}

	public static class GUI {
		public static void Label(Rect _position, string _strText) { Console.WriteLine("GUI label " + _position + ": " + _strText); }
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 1280 by 720 whatever the window, whereas Unity reports the real size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode { E }

	public static class Input {
		public static bool GetKeyDown(KeyCode _key) { return EnginePlayer.mlstKeysDown.Contains(_key); }
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public static class Debug {
		public static void Log(object _objMessage) { Console.WriteLine(_objMessage); }
	}

	public static class Random {
		static readonly System.Random mobjRandom = new System.Random();
		/// <summary>
		/// NextDouble stays below 1, so the maximum is never returned, while Unity's float Range
		/// can return it.
		/// </summary>
		public static float Range(float _fMin, float _fMax) { return _fMin + (float)mobjRandom.NextDouble() * (_fMax - _fMin); }
		public static int Range(int _iMin, int _iMax) { return mobjRandom.Next(_iMin, _iMax); }
	}

	public static class SystemInfo {
		public static string deviceUniqueIdentifier {
			get { return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant(); }
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class Font : Object { }

	public static class Application {
		public static string loadedLevelName { get; private set; }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		/// <summary>
		/// Ends every object of the loaded scene, then names the new one.
		/// </summary>
		public static void LoadLevel(string _strName) {
			foreach (GameObject objGo in GameObject.mlstScene.ToList()) {
				foreach (MonoBehaviour objBehaviour in objGo.Behaviours) {
					if (objGo.activeSelf) EnginePlayer.Call(objBehaviour, "OnDisable");
					if (objBehaviour.mblnAwoken) EnginePlayer.Call(objBehaviour, "OnDestroy");
				}
			}
			GameObject.mlstScene.Clear();
			EnginePlayer.mlstInvokes.Clear();
			loadedLevelName = _strName;
			Time.timeSinceLevelLoad = 0;
		}

		public static void OpenURL(string _strUrl) { Console.WriteLine("OpenURL " + _strUrl); }

		/// <summary>
		/// The program goes on running after this, whereas in a Unity player Quit ends the
		/// application.
		/// </summary>
		public static void Quit() {
			EnginePlayer.Broadcast("OnApplicationQuit");
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// Kept in one text file in the working folder, a "key&lt;tab&gt;value" line each.
	/// </summary>
	public static class PlayerPrefs {
		const string mstrFile = "PlayerPrefs.txt";
		static Dictionary<string, string> mdicPrefs;

		static Dictionary<string, string> Prefs {
			get {
				if (mdicPrefs == null) {
					mdicPrefs = File.Exists(mstrFile)
						? File.ReadAllLines(mstrFile).Select(strLine => strLine.Split('\t')).ToDictionary(arr => arr[0], arr => arr[1])
						: new Dictionary<string, string>();
				}
				return mdicPrefs;
			}
		}

		public static string GetString(string _strKey) { string strValue; return Prefs.TryGetValue(_strKey, out strValue) ? strValue : ""; }
		public static void SetString(string _strKey, string _strValue) { Prefs[_strKey] = _strValue; }
		public static void DeleteAll() { Prefs.Clear(); }
		public static void Save() { File.WriteAllLines(mstrFile, Prefs.Select(objPair => objPair.Key + "\t" + objPair.Value)); }
	}

	/// <summary>
	/// No Android runtime here: every call answers null.
	/// </summary>
	public class AndroidJavaObject {
		public T Call<T>(string _strMethod, params object[] _arrArgs) { return default(T); }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string _strClassName) { }
		public T GetStatic<T>(string _strField) { return default(T); }
	}

	/// <summary>
	/// Not Unity's: what the example and the tests use to do the player's part, run frames, press
	/// keys, fill serialized fields as the scene file does, and draw the scene view's gizmos.
	/// </summary>
	public static class EnginePlayer {
		internal static List<Tuple<MonoBehaviour, string, float>> mlstInvokes = new List<Tuple<MonoBehaviour, string, float>>();
		internal static HashSet<KeyCode> mlstKeysDown = new HashSet<KeyCode>();
		static HashSet<KeyCode> mlstKeysNext = new HashSet<KeyCode>();

		/// <summary>
		/// Start once for each new behaviour, then Update, FixedUpdate, the Invokes that are due and OnGUI.
		/// </summary>
		public static void RunFrame(float _fSeconds) {
			Time.deltaTime = _fSeconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Time.realtimeSinceStartup += _fSeconds;
			mlstKeysDown = mlstKeysNext;
			mlstKeysNext = new HashSet<KeyCode>();
			foreach (MonoBehaviour objBehaviour in LiveBehaviours().Where(objBehaviour => !objBehaviour.mblnStarted)) {
				objBehaviour.mblnStarted = true;
				Call(objBehaviour, "Start");
			}
			// Update runs before FixedUpdate, once each per frame. Unity runs FixedUpdate first,
			// at fixed steps, zero or more times per frame.
			Broadcast("Update");
			Broadcast("FixedUpdate");
			foreach (var objInvoke in mlstInvokes.Where(objInvoke => objInvoke.Item3 <= Time.time).OrderBy(objInvoke => objInvoke.Item3).ToList()) {
				mlstInvokes.Remove(objInvoke);
				Call(objInvoke.Item1, objInvoke.Item2);
			}
			Broadcast("OnGUI");
			mlstKeysDown.Clear();
		}

		public static void PressKey(KeyCode _key) { mlstKeysNext.Add(_key); }

		public static void SetSerializedField(Object _objTarget, string _strField, object _objValue) {
			_objTarget.GetType().GetField(_strField, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(_objTarget, _objValue);
		}

		public static void DrawGizmos() {
			foreach (MonoBehaviour objBehaviour in LiveBehaviours()) {
				Gizmos.color = Color.white;
				Gizmos.matrix = Matrix4x4.identity;
				Call(objBehaviour, "OnDrawGizmos");
			}
		}

		/// <summary>
		/// A new run of the player: no scene, clocks at zero, no saved values, no key down.
		/// </summary>
		public static void Restart(string _strLevel) {
			Application.LoadLevel(_strLevel);
			PlayerPrefs.DeleteAll();
			Time.time = Time.realtimeSinceStartup = 0;
			Time.timeScale = AudioListener.volume = 1;
			mlstKeysNext.Clear();
		}

		internal static IEnumerable<MonoBehaviour> LiveBehaviours() {
			return GameObject.mlstScene.Where(objGo => objGo.activeSelf).SelectMany(objGo => objGo.Behaviours).ToList();
		}

		internal static void Broadcast(string _strMethod) {
			foreach (MonoBehaviour objBehaviour in LiveBehaviours()) {
				if (objBehaviour.gameObject.IsLive) Call(objBehaviour, _strMethod);
			}
		}

		/// <summary>
		/// Calls the method of that name and parameter count, of any access, if the behaviour has one.
		/// </summary>
		internal static void Call(MonoBehaviour _objBehaviour, string _strMethod, params object[] _arrArgs) {
			for (Type objType = _objBehaviour.GetType(); objType != typeof(MonoBehaviour); objType = objType.BaseType) {
				MethodInfo objMethod = objType.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(objInfo => objInfo.Name == _strMethod && objInfo.GetParameters().Length == _arrArgs.Length);
				if (objMethod != null) {
					objMethod.Invoke(_objBehaviour, _arrArgs);
					return;
				}
			}
		}
	}
}

namespace UnityEngine.Events {
	public delegate void UnityAction();

	public class UnityEvent {
		event UnityAction mobjListeners = delegate { };
		public void AddListener(UnityAction _objAction) { mobjListeners += _objAction; }
		public void Invoke() { mobjListeners(); }
	}
}

namespace UnityEngine.UI {
	public class Button : MonoBehaviour {
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}

	public class Text : MonoBehaviour {
		public string text;
	}
}
