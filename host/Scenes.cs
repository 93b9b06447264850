// The host's part of the engine: the scenes of the game's build, with only the objects and the
// Inspector values that the scripts look up. Art, sounds, skins and prefabs are blank placeholders
// named after the fields that hold them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.StandIn;

namespace LiHHost
{
    public static class Scenes
    {
        public const int Menu = 0, Game = 1, Loading = 2;
        // The build's demo flavour (MenuScript.demo, an Inspector value).
        public static bool Demo;

        public static void Register()
        {
            Player.AddScene(Menu, "Menu", BuildMenu);
            Player.AddScene(Game, "Gamescene", BuildGame);
            Player.AddScene(Loading, "Loading", BuildLoading);
        }

        static GameObject Make(string name, string tag, params Type[] components)
        {
            var go = new GameObject { name = name, tag = tag };
            foreach (var t in components) Fill(Player.Add(go, t));
            return go;
        }

        static void BuildMenu()
        {
            var sky = new Dictionary<string, GameObject>();
            foreach (var n in new[] { "sunset", "stars", "logotip", "SunPivot", "MoonPivot" })
                sky[n] = Make(n, "Untagged", typeof(SpriteRenderer));
            // The control object: settings holder kept across scenes.
            Make("Control", "Control", typeof(ControlScript), typeof(AudioSource));
            var cam = Make("Main Camera", "MainCamera", typeof(Camera), typeof(AudioSource), typeof(MenuScript));
            cam.transform.position = new Vector3(0, 0, -10);
            var menu = cam.GetComponent<MenuScript>();
            menu.sunset = sky["sunset"]; menu.stars = sky["stars"]; menu.logotip = sky["logotip"];
            menu.SunPivot = sky["SunPivot"]; menu.MoonPivot = sky["MoonPivot"];
            menu.demo = Demo;
        }

        static void BuildLoading()
        {
            var cam = Make("Main Camera", "MainCamera", typeof(Camera), typeof(LoadingScene));
            cam.transform.position = new Vector3(0, 0, -10);
        }

        static void BuildGame()
        {
            var cam = Make("Main Camera", "MainCamera", typeof(Camera), typeof(AudioSource));
            cam.transform.position = new Vector3(0, 0, -10);
        }

        // ---- Inspector values ----
        // What the engine gives a script's serialized fields that the scene leaves unset: empty
        // strings, lists and arrays, new [Serializable] objects, and blank placeholder assets.
        public static void Fill(Component c)
        {
            if (c.GetType().Assembly == typeof(Component).Assembly) return;
            for (var t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
                    if (f.GetValue(c) != null) continue;
                    var v = Default(f.FieldType, f.Name);
                    if (v != null) f.SetValue(c, v);
                }
        }

        static object Default(Type t, string name)
        {
            if (t == typeof(string)) return "";
            if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
            if (t == typeof(Texture2D)) return new Texture2D(64, 64) { name = name };
            if (t == typeof(Texture) || t == typeof(MovieTexture) || t == typeof(GUISkin) || t == typeof(AudioClip) || t == typeof(Sprite)
                || t == typeof(Material) || t == typeof(RuntimeAnimatorController) || t == typeof(AnimationClip))
            {
                var o = (UnityEngine.Object)Activator.CreateInstance(t);
                o.name = name;
                return o;
            }
            if (!t.IsValueType && !typeof(UnityEngine.Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
                && t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null)
                return Activator.CreateInstance(t);
            return null;
        }
    }
}
