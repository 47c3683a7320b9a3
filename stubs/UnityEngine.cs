// 替身：Unity 引擎（UnityEngine 及其 UI、Events、SceneManagement、U2D）。只有腳本呼叫的成員，
// 加上主機（example/）用來建場景與跑每一格的 Engine。沒有畫面也沒有聲音。
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    //引擎的主迴圈：場景、每格的 Awake/Start/Update 與協程
    public static class Engine
    {
        public static List<GameObject> Objects = new List<GameObject>();
        //場景名稱與建立該場景的方法，如同場景檔
        public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static string SceneName;
        internal static string NextScene;
        static List<(MonoBehaviour Owner, IEnumerator Routine, float Wake)> Routines = new List<(MonoBehaviour, IEnumerator, float)>();

        public static void Reset()
        {
            Objects.Clear();
            Routines.Clear();
            SceneName = NextScene = null;
            Time.time = 0;
        }

        //依名稱找物件 未啟用的也算
        public static GameObject Find(string _Name)
        {
            return Objects.Find(_Object => _Object.name == _Name);
        }

        public static void Load(string _Name)
        {
            if (!Scenes.ContainsKey(_Name))
            {
                Console.Error.WriteLine("Scene '" + _Name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            Objects.RemoveAll(_Object => !_Object.Kept);
            SceneName = _Name;
            Scenes[_Name]();
            Console.WriteLine("[場景] " + _Name);
        }

        internal static void Step(MonoBehaviour _Owner, IEnumerator _Routine)
        {
            if (_Routine.MoveNext())
            {
                Routines.Add((_Owner, _Routine, Time.time + ((_Routine.Current as WaitForSeconds)?.Seconds ?? 0)));
            }
        }

        static void Each(Func<Component, bool> _When, string _Message)
        {
            foreach (Component _Component in Objects.SelectMany(_Object => _Object.Components).ToList())
            {
                if (_Component.gameObject.activeSelf && _When(_Component))
                {
                    _Component.Invoke(_Message);
                }
            }
        }

        //跑一格 1/60 秒
        public static void Frame()
        {
            Time.deltaTime = 1f / 60;
            Time.time += Time.deltaTime;
            Each(_Component => !_Component.Awoken && (_Component.Awoken = true), "Awake");
            Each(_Component => !_Component.Started && _Component.Enabled && (_Component.Started = true), "Start");
            Each(_Component => _Component.Started && _Component.Enabled, "Update");
            var _Due = Routines.FindAll(_Data => _Data.Wake <= Time.time);
            Routines.RemoveAll(_Data => _Data.Wake <= Time.time);
            foreach (var _Data in _Due)
            {
                if (Objects.Contains(_Data.Owner.gameObject))
                {
                    Step(_Data.Owner, _Data.Routine);
                }
            }
            if (NextScene != null)
            {
                string _Name = NextScene;
                NextScene = null;
                Load(_Name);
            }
        }
    }

    public class Object
    {
        public string name;

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.Objects.Where(_Object => _Object.activeSelf).SelectMany(_Object => _Object.Components).OfType<T>().FirstOrDefault();
        }

        public static void DontDestroyOnLoad(Object _Target)
        {
            (_Target as GameObject ?? ((Component)_Target).gameObject).Kept = true;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> Components = new List<Component>();
        internal bool Kept;
        public Transform transform;
        public bool activeSelf = true;
        public GameObject gameObject => this;

        public GameObject(string _Name)
        {
            name = _Name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        /// <summary>
        /// In Unity, SetActive also runs OnEnable/OnDisable, and it runs Awake at once on first
        /// activation. This stub only sets the flag, so a newly active object gets Awake and Start
        /// on the next Engine.Frame.
        /// </summary>
        public void SetActive(bool _Value)
        {
            activeSelf = _Value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity runs Awake immediately when a component is added to an active object. This
            // stub only appends the component, and Awake waits for the next Engine.Frame.
            T _Component = new T { gameObject = this };
            //序列化時 空的 UnityEvent 會被建立
            foreach (FieldInfo _Field in typeof(T).GetFields())
            {
                if (_Field.FieldType == typeof(UnityEvent) && _Field.GetValue(_Component) == null)
                {
                    _Field.SetValue(_Component, new UnityEvent());
                }
            }
            Components.Add(_Component);
            return _Component;
        }

        //呼叫第一個有該名稱方法的元件，參數轉成方法的型別，回傳方法的結果
        public object SendMessage(string _Method, params object[] _Args)
        {
            foreach (Component _Component in Components)
            {
                if (_Component.Find(_Method, _Args.Length) is MethodInfo _Info)
                {
                    var _Params = _Info.GetParameters();
                    return _Component.Invoke(_Method, _Args.Select((_Arg, i) => Convert.ChangeType(_Arg, _Params[i].ParameterType, CultureInfo.InvariantCulture)).ToArray());
                }
            }
            throw new MissingMethodException(name, _Method);
        }
    }

    public class Component : Object
    {
        static Dictionary<(Type, string, int), MethodInfo> Methods = new Dictionary<(Type, string, int), MethodInfo>();
        public GameObject gameObject;
        internal bool Awoken, Started;
        public Transform transform => gameObject.transform;
        internal bool Enabled => !(this is Behaviour _Behaviour) || _Behaviour.enabled;

        //如同 Unity 依名稱找方法 公開或私有皆可
        internal MethodInfo Find(string _Method, int _Count)
        {
            var _Key = (GetType(), _Method, _Count);
            if (!Methods.TryGetValue(_Key, out MethodInfo _Info))
            {
                Methods[_Key] = _Info = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(_Data => _Data.Name == _Method && _Data.GetParameters().Length == _Count);
            }
            return _Info;
        }

        internal object Invoke(string _Method, params object[] _Args)
        {
            return Find(_Method, _Args.Length)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, _Args, null);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Unity returns a Coroutine and resumes a non-WaitForSeconds yield on the next frame. This
        /// stub returns nothing, and for a routine started from Update it resumes such a yield
        /// later in that same Engine.Frame.
        /// </summary>
        public void StartCoroutine(IEnumerator _Routine)
        {
            Engine.Step(this, _Routine);
        }

        public static void print(object _Message)
        {
            Console.WriteLine(_Message);
        }
    }

    //沒有父物件 所以 position 與 localPosition 是同一個
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localPosition { get => position; set => position = value; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float _X, float _Y, float _Z)
        {
            x = _X;
            y = _Y;
            z = _Z;
        }

        public static Vector3 operator +(Vector3 _A, Vector3 _B) => new Vector3(_A.x + _B.x, _A.y + _B.y, _A.z + _B.z);

        public static Vector3 Lerp(Vector3 _A, Vector3 _B, float _T)
        {
            _T = Mathf.Clamp(_T, 0, 1);
            return new Vector3(_A.x + (_B.x - _A.x) * _T, _A.y + (_B.y - _A.y) * _T, _A.z + (_B.z - _A.z) * _T);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color black => new Color(0, 0, 0, 1);
        public static Color clear => new Color(0, 0, 0, 0);

        public Color(float _R, float _G, float _B, float _A)
        {
            r = _R;
            g = _G;
            b = _B;
            a = _A;
        }

        public static Color Lerp(Color _A, Color _B, float _T)
        {
            _T = Mathf.Clamp(_T, 0, 1);
            return new Color(_A.r + (_B.r - _A.r) * _T, _A.g + (_B.g - _A.g) * _T, _A.b + (_B.b - _A.b) * _T, _A.a + (_B.a - _A.a) * _T);
        }
    }

    public static class Mathf
    {
        public static float Clamp(float _Value, float _Min, float _Max) => Math.Min(Math.Max(_Value, _Min), _Max);
    }

    public static class Random
    {
        //整數：不含最大值
        public static int Range(int _Min, int _Max) => System.Random.Shared.Next(_Min, _Max);

        //浮點數：含最小值與最大值
        public static float Range(float _Min, float _Max) => _Min + (_Max - _Min) * System.Random.Shared.Next(int.MaxValue) / (int.MaxValue - 1f);
    }

    public static class Time
    {
        public static float deltaTime, time;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        //這裡沒有瀏覽器 只印出網址
        public static void OpenURL(string _Url)
        {
            Console.WriteLine("OpenURL: " + _Url);
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string _Header) { }
    }

    public class HideInInspector : Attribute { }

    public class WaitForSeconds
    {
        public float Seconds;

        public WaitForSeconds(float _Seconds)
        {
            Seconds = _Seconds;
        }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public bool flipX;
    }

    //聲音裝置：記下音源、靜音與播過的音效，不發出聲音
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public List<AudioClip> Played = new List<AudioClip>();

        public void Play()
        {
            Played.Add(clip);
        }

        public void PlayOneShot(AudioClip _Clip)
        {
            Played.Add(_Clip);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Button : MonoBehaviour { }

    public class Text : MonoBehaviour
    {
        public string text;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction Calls;

        public void AddListener(UnityAction _Action) => Calls += _Action;

        public void RemoveAllListeners() => Calls = null;

        public void Invoke() => Calls?.Invoke();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        //於這一格結束時載入
        public static void LoadScene(string _SceneName)
        {
            Engine.NextScene = _SceneName;
        }
    }
}

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        Sprite[] Sprites;

        public SpriteAtlas(Sprite[] _Sprites)
        {
            Sprites = _Sprites;
        }

        public int spriteCount => Sprites.Length;

        public Sprite GetSprite(string _Name) => Array.Find(Sprites, _Sprite => _Sprite.name == _Name);
    }
}
