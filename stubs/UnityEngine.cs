// Stand-in for the Unity engine (the UnityEngine 4.6 API that the game's scripts use), so they
// build and run outside Unity. Objects, components, the life cycle (Awake, Start, Update, Invoke,
// coroutines), level loads, PlayerPrefs and the vector math do real work; physics, audio,
// animation and rendering only hold their values. Positions are world positions: Transform.parent
// is the hierarchy for activation and destruction only. The host (tests, the example) plays the
// editor's part through Engine.Prefab, Engine.Step and Engine.Reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// The host's handle on the stand-in: the scene, the pending Invokes, coroutines and delayed
	/// Destroys, one frame, and a reset between runs.
	/// </summary>
	public static class Engine {
		internal class Call { public MonoBehaviour Owner ; public string Method ; public IEnumerator Routine ; public Object Target ; public float At ; }
		internal static List<GameObject> Scene = new List<GameObject> () ;
		internal static List<Call> Calls = new List<Call> () ;

		/// <summary>A prefab asset: out of the scene, unseen by Find, its scripts asleep until instantiated.</summary>
		public static GameObject Prefab (string name) {
			GameObject g = new GameObject (name) ;
			Scene.Remove (g) ;
			g.prefab = true ;
			return g ;
		}

		/// <summary>One frame of the given length in unscaled seconds.</summary>
		public static void Step (float seconds) {
			Time.deltaTime = seconds * Time.timeScale ;
			Time.time += Time.deltaTime ;
			foreach (GameObject g in Scene.ToArray ()) Wake (g) ;
			// Scripts switched on by another Start start in the same frame.
			for (bool again = true ; again ; ){
				again = false ;
				foreach (MonoBehaviour b in Scripts ()){
					if (!b.started && Running (b)){
						b.started = again = true ;
						Send (b , "Start") ;
					}
				}
			}
			foreach (MonoBehaviour b in Scripts ()){
				if (b.started && Running (b)) Send (b , "Update") ;
			}
			foreach (Call c in Calls.Where (c => c.At <= Time.time).OrderBy (c => c.At).ToList ()){
				Calls.Remove (c) ;
				if (c.Target != null) Object.Remove (c.Target) ;
				else if (c.Routine == null){
					if (c.Owner) Send (c.Owner , c.Method) ;
				}else if (c.Owner) Resume (c) ;
			}
		}

		public static void Reset () {
			Scene.Clear () ;
			Calls.Clear () ;
			PlayerPrefs.DeleteAll () ;
			Time.time = Time.deltaTime = 0 ;
			Time.timeScale = 1 ;
			AudioListener.pause = false ;
			Screen.sleepTimeout = 0 ;
			Application.loadedLevel = 0 ;
			Application.loadedLevelName = Application.openedURL = null ;
			Application.quitRequested = false ;
		}

		static List<MonoBehaviour> Scripts () {
			return Scene.ToArray ().SelectMany (g => g.components).OfType<MonoBehaviour> ().ToList () ;
		}

		static bool Running (MonoBehaviour b) {
			return b && b.awake && b.enabled && b.gameObject.activeInHierarchy ;
		}

		internal static void Wake (GameObject g) {
			if (g.prefab || !g.activeInHierarchy) return ;
			foreach (Component c in g.components.ToArray ()){
				if (!c.awake){
					c.awake = true ;
					Send (c , "Awake") ;
				}
			}
			foreach (Transform t in g.transform.children.ToArray ()) Wake (t.gameObject) ;
		}

		internal static void Resume (Call c) {
			if (!c.Routine.MoveNext ()) return ;
			WaitForSeconds w = c.Routine.Current as WaitForSeconds ;
			c.At = Time.time + (w == null ? 0 : w.seconds) ;
			Calls.Add (c) ;
		}

		/// <summary>Calls the named method, private ones too, if the component has it.</summary>
		internal static void Send (Component c , string method , params object[] args) {
			MethodInfo m = c.GetType ().GetMethod (method , BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) ;
			if (m != null) m.Invoke (c , m.GetParameters ().Length == 0 ? null : args) ;
		}
	}

	public class Object {
		internal bool destroyed ;
		public virtual string name { get ; set ; }

		/// <summary>False for null and for destroyed objects, as in Unity.</summary>
		public static implicit operator bool (Object o) {
			return !ReferenceEquals (o , null) && !o.destroyed ;
		}

		public static void Destroy (Object o) {
			Destroy (o , 0) ;
		}

		/// <summary>Destroyed at the end of the frame in which the delay, in scaled time, is over.</summary>
		public static void Destroy (Object o , float t) {
			Engine.Calls.Add (new Engine.Call { Target = o , At = Time.time + t }) ;
		}

		internal static void Remove (Object o) {
			if (!o) return ;
			o.destroyed = true ;
			GameObject g = o as GameObject ;
			if (g == null){
				((Component)o).gameObject.components.Remove ((Component)o) ;
				return ;
			}
			Engine.Scene.Remove (g) ;
			foreach (Component c in g.components) c.destroyed = true ;
			foreach (Transform t in g.transform.children.ToArray ()) Remove (t.gameObject) ;
			g.transform.parent = null ;
		}

		public static void DontDestroyOnLoad (Object o) {
			GameObject g = o as GameObject ;
			(g ?? ((Component)o).gameObject).kept = true ;
		}

		/// <summary>A copy of a GameObject with copies of its components, woken as a new object.</summary>
		public static Object Instantiate (Object original) {
			GameObject from = (GameObject)original ;
			GameObject g = new GameObject (from.name + "(Clone)") ;
			g.tag = from.tag ;
			g.transform.position = from.transform.position ;
			g.transform.rotation = from.transform.rotation ;
			g.transform.localScale = from.transform.localScale ;
			foreach (Component c in from.components){
				if (c is Transform) continue ;
				Component copy = (Component)c.MemberwiseClone () ;
				copy.gameObject = g ;
				copy.awake = copy.started = false ;
				g.components.Add (copy) ;
			}
			g.SetActive (from.activeSelf) ;
			return g ;
		}

		public static T FindObjectOfType<T> () where T : Component {
			return Engine.Scene.Where (g => g.activeInHierarchy).SelectMany (g => g.components).OfType<T> ().FirstOrDefault () ;
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component> () ;
		internal bool kept , prefab ;
		public string tag = "Untagged" ;
		public bool activeSelf { get ; private set ; }
		public Transform transform { get ; private set ; }

		public GameObject (string name) {
			this.name = name ;
			activeSelf = true ;
			transform = AddComponent<Transform> () ;
			Engine.Scene.Add (this) ;
		}

		public bool activeInHierarchy {
			get { return activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy) ; }
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> () ; } }
		public Collider collider { get { return GetComponent<Collider> () ; } }
		public AudioSource audio { get { return GetComponent<AudioSource> () ; } }

		/// <summary>Switching on wakes the scripts that have not woken yet, here and below; switching off stops their coroutines.</summary>
		public void SetActive (bool value) {
			activeSelf = value ;
			if (value) Engine.Wake (this) ;
			else Engine.Calls.RemoveAll (c => c.Routine != null && !c.Owner.gameObject.activeInHierarchy) ;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault () ;
		}

		/// <summary>Awake runs on the next frame, or when the object is switched on, so the host can wire the fields first.</summary>
		public T AddComponent<T> () where T : Component , new () {
			return (T)AddComponent (typeof (T)) ;
		}

		public Component AddComponent (string className) {
			return AddComponent (Type.GetType ("UnityEngine." + className)) ;
		}

		Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance (type) ;
			c.gameObject = this ;
			components.Add (c) ;
			return c ;
		}

		public bool CompareTag (string tag) {
			return this.tag == tag ;
		}

		public void SendMessage (string methodName , object value) {
			foreach (Component c in components.ToArray ()) Engine.Send (c , methodName , value) ;
		}

		public static GameObject Find (string name) {
			return Engine.Scene.FirstOrDefault (g => g.name == name && g.activeInHierarchy) ;
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.Scene.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy) ;
		}
	}

	public class Component : Object {
		internal bool awake , started ;
		public bool enabled = true ;
		public GameObject gameObject { get ; internal set ; }
		public Transform transform { get { return gameObject.transform ; } }
		public override string name { get { return gameObject.name ; } set { gameObject.name = value ; } }
		public string tag { get { return gameObject.tag ; } set { gameObject.tag = value ; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody ; } }
		public Collider collider { get { return gameObject.collider ; } }
		public AudioSource audio { get { return gameObject.audio ; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> () ;
		}

		public bool CompareTag (string tag) {
			return gameObject.CompareTag (tag) ;
		}
	}

	public class MonoBehaviour : Component {
		public static void print (object message) {
			Debug.Log (message) ;
		}

		/// <summary>Runs after the delay in scaled time, also on a disabled script or an inactive object.</summary>
		public void Invoke (string methodName , float time) {
			Engine.Calls.Add (new Engine.Call { Owner = this , Method = methodName , At = Time.time + time }) ;
		}

		/// <summary>Runs to its first yield now; stops when the object is switched off.</summary>
		public void StartCoroutine (IEnumerator routine) {
			Engine.Resume (new Engine.Call { Owner = this , Routine = routine }) ;
		}
	}

	public class WaitForSeconds {
		internal float seconds ;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds ;
		}
	}

	public enum Space { World , Self }

	public class Transform : Component {
		internal List<Transform> children = new List<Transform> () ;
		Transform parentTransform ;
		public Vector3 position ;
		public Quaternion rotation = Quaternion.identity ;
		public Vector3 localScale = new Vector3 (1 , 1 , 1) ;

		public Transform parent {
			get { return parentTransform ; }
			set {
				if (parentTransform) parentTransform.children.Remove (this) ;
				parentTransform = value ;
				if (value) value.children.Add (this) ;
			}
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles ; }
			set { rotation = Quaternion.Euler (value.x , value.y , value.z) ; }
		}

		public Vector3 localEulerAngles {
			get { return eulerAngles ; }
			set { eulerAngles = value ; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward ; } }

		/// <summary>Moves along the given direction, in local space unless World is given.</summary>
		public void Translate (Vector3 translation , Space relativeTo = Space.Self) {
			position += relativeTo == Space.World ? translation : rotation * translation ;
		}

		public void LookAt (Transform target) {
			rotation = Quaternion.LookRotation (target.position - position) ;
		}
	}

	public struct Vector3 {
		public float x , y , z ;

		public Vector3 (float x , float y , float z) {
			this.x = x ;
			this.y = y ;
			this.z = z ;
		}

		public static Vector3 forward { get { return new Vector3 (0 , 0 , 1) ; } }
		public static Vector3 up { get { return new Vector3 (0 , 1 , 0) ; } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z) ; } }

		public static float Distance (Vector3 a , Vector3 b) {
			return (a - b).magnitude ;
		}

		public static Vector3 operator + (Vector3 a , Vector3 b) { return new Vector3 (a.x + b.x , a.y + b.y , a.z + b.z) ; }
		public static Vector3 operator - (Vector3 a , Vector3 b) { return new Vector3 (a.x - b.x , a.y - b.y , a.z - b.z) ; }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x , -a.y , -a.z) ; }
		public static Vector3 operator * (Vector3 a , float d) { return new Vector3 (a.x * d , a.y * d , a.z * d) ; }
	}

	/// <summary>A rotation; Euler angles in degrees applied z, then x, then y, as in Unity.</summary>
	public struct Quaternion {
		public float x , y , z , w ;

		public Quaternion (float x , float y , float z , float w) {
			this.x = x ;
			this.y = y ;
			this.z = z ;
			this.w = w ;
		}

		public static Quaternion identity { get { return new Quaternion (0 , 0 , 0 , 1) ; } }

		public static Quaternion Euler (float x , float y , float z) {
			return Axis (0 , 1 , 0 , y) * Axis (1 , 0 , 0 , x) * Axis (0 , 0 , 1 , z) ;
		}

		static Quaternion Axis (float ax , float ay , float az , float degrees) {
			double h = degrees * Math.PI / 360 ;
			float s = (float)Math.Sin (h) ;
			return new Quaternion (ax * s , ay * s , az * s , (float)Math.Cos (h)) ;
		}

		public Vector3 eulerAngles {
			get {
				double ex = Math.Asin (Math.Max (-1 , Math.Min (1 , 2 * (w * x - y * z)))) ;
				double ey = Math.Atan2 (2 * (x * z + w * y) , 1 - 2 * (x * x + y * y)) ;
				double ez = Math.Atan2 (2 * (x * y + w * z) , 1 - 2 * (x * x + z * z)) ;
				return new Vector3 (Degrees (ex) , Degrees (ey) , Degrees (ez)) ;
			}
		}

		static float Degrees (double radians) {
			float d = (float)(radians * 180 / Math.PI) ;
			return d < 0 ? d + 360 : d ;
		}

		public static Quaternion operator * (Quaternion a , Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y ,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z ,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x ,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z) ;
		}

		public static Vector3 operator * (Quaternion q , Vector3 v) {
			Quaternion r = q * new Quaternion (v.x , v.y , v.z , 0) * new Quaternion (-q.x , -q.y , -q.z , q.w) ;
			return new Vector3 (r.x , r.y , r.z) ;
		}

		/// <summary>Faces the direction with the world's up kept up.</summary>
		public static Quaternion LookRotation (Vector3 forward) {
			double pitch = -Math.Asin (forward.y / forward.magnitude) ;
			double yaw = Math.Atan2 (forward.x , forward.z) ;
			return Euler ((float)(pitch * 180 / Math.PI) , (float)(yaw * 180 / Math.PI) , 0) ;
		}

		public static Quaternion Slerp (Quaternion a , Quaternion b , float t) {
			t = Mathf.Clamp01 (t) ;
			double dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w ;
			if (dot < 0){
				dot = -dot ;
				b = new Quaternion (-b.x , -b.y , -b.z , -b.w) ;
			}
			double wa = 1 - t , wb = t ;
			if (dot < 0.9999){
				double angle = Math.Acos (dot) ;
				wa = Math.Sin ((1 - t) * angle) / Math.Sin (angle) ;
				wb = Math.Sin (t * angle) / Math.Sin (angle) ;
			}
			return new Quaternion ((float)(wa * a.x + wb * b.x) , (float)(wa * a.y + wb * b.y) , (float)(wa * a.z + wb * b.z) , (float)(wa * a.w + wb * b.w)) ;
		}
	}

	public static class Mathf {
		public static float Clamp01 (float value) {
			return Math.Max (0 , Math.Min (1 , value)) ;
		}

		public static float Lerp (float a , float b , float t) {
			return a + (b - a) * Clamp01 (t) ;
		}
	}

	public static class Random {
		static System.Random generator = new System.Random () ;

		/// <summary>The max is excluded.</summary>
		public static int Range (int min , int max) {
			return generator.Next (min , max) ;
		}
	}

	/// <summary>Scaled time: deltaTime and time stand still while timeScale is 0.</summary>
	public static class Time {
		public static float deltaTime , time , timeScale = 1 ;
	}

	/// <summary>Level loads, store pages and quitting; the last three fields record what was asked.</summary>
	public static class Application {
		public static int loadedLevel ;
		public static string loadedLevelName , openedURL ;
		public static bool quitRequested ;

		public static void LoadLevel (string name) {
			Load (name , -1) ;
		}

		public static void LoadLevel (int index) {
			Load (null , index) ;
		}

		public static void LoadLevelAsync (string name) {
			Load (name , -1) ;
		}

		/// <summary>Removes every object not kept by DontDestroyOnLoad; the host then builds the new level.</summary>
		static void Load (string name , int index) {
			Debug.Log ("Loading level " + (name ?? index.ToString ())) ;
			loadedLevelName = name ;
			loadedLevel = index ;
			foreach (GameObject g in Engine.Scene.ToArray ()){
				if (!g.kept && !g.transform.parent) Object.Remove (g) ;
			}
			foreach (GameObject g in Engine.Scene.ToArray ()){
				foreach (Component c in g.components.ToArray ()) Engine.Send (c , "OnLevelWasLoaded" , index) ;
			}
		}

		public static void OpenURL (string url) {
			Debug.Log ("Opening " + url) ;
			openedURL = url ;
		}

		public static void Quit () {
			Debug.Log ("Quit") ;
			quitRequested = true ;
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs {
		static Dictionary<string , int> ints = new Dictionary<string , int> () ;

		public static int GetInt (string key , int defaultValue) {
			int value ;
			return ints.TryGetValue (key , out value) ? value : defaultValue ;
		}

		public static void SetInt (string key , int value) {
			ints[key] = value ;
		}

		public static void Save () {
		}

		public static void DeleteAll () {
			ints.Clear () ;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message) ;
		}
	}

	public static class Screen {
		public static int sleepTimeout ;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1 ;
	}

	public static class AudioListener {
		public static bool pause ;
	}

	public class HideInInspector : Attribute {
	}

	public enum WrapMode { Once , Loop }

	public class Rigidbody : Component {
		public bool isKinematic , useGravity = true ;
		public float drag , mass = 1 ;

		public void AddExplosionForce (float explosionForce , Vector3 explosionPosition , float explosionRadius) {
		}

		public void AddRelativeForce (Vector3 force) {
		}
	}

	public class Collider : Component {
		public bool isTrigger ;
	}

	public class BoxCollider : Collider {
	}

	public class MeshRenderer : Component {
	}

	public class ConfigurableJoint : Component {
	}

	public class Camera : Component {
		public float fieldOfView = 60 ;
	}

	public class AudioClip : Object {
	}

	public class AnimationClip : Object {
	}

	/// <summary>Play records that the clip played.</summary>
	public class AudioSource : Component {
		public AudioClip clip ;
		public bool isPlaying ;

		public void Play () {
			isPlaying = true ;
		}
	}

	public class Animation : Component {
		public AnimationClip clip ;
		public WrapMode wrapMode ;
		public bool isPlaying ;

		public void Play () {
			isPlaying = true ;
		}
	}

	/// <summary>What the physics engine hands to OnCollisionEnter; the host fills it.</summary>
	public class Collision {
		public GameObject gameObject ;
		public Vector3 relativeVelocity ;
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "" ;
	}
}
