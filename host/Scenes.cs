// The host's part of the engine: the scenes of the game's build, with only the objects and the
// Inspector values that the scripts look up. Art, sounds, skins and prefabs are blank placeholders
// named after the fields that hold them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.StandIn;

namespace LiHHost
{
    public static partial class Scenes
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

        // The engine components a unit, building or resource carries.
        public static readonly Type[] Kit = { typeof(SpriteRenderer), typeof(Animator), typeof(AudioSource), typeof(BoxCollider2D) };

        static void BuildGame()
        {
            var sunset = Make("sunset", "Untagged", typeof(SpriteRenderer));
            Make("houseobj", "houseobj", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(HouseobjScript));
            // The town hall: building type 9, whose loss ends the game.
            var ratusha = Make("ratusha", "ratusha", Kit.Concat(new[] { typeof(BuildingScript) }).ToArray());
            Wear(ratusha, "fire", typeof(FireScript));
            ratusha.GetComponent<BuildingScript>().building = 9;
            ratusha.transform.position = new Vector3(0, -0.6f, 5);
            var cam = Make("Main Camera", "MainCamera", typeof(Camera), typeof(AudioSource), typeof(DayNightScript), typeof(SaveLoad),
                typeof(SaveEntropy), typeof(HazeScript), typeof(ParallaxCamera));
            cam.transform.position = new Vector3(0, 0, -10);
            // The night sky: stars place themselves around their parent.
            var stars = Make("stars", "Untagged");
            Make("star", "Untagged", typeof(SpriteRenderer), typeof(Animator), typeof(StarScript)).transform.SetParent(stars.transform);
            // The background whose layer the camera's moves scroll, over the stretch of the map
            // the code moves the camera on (x -635 to 68); the range and factor are plain picks.
            var layer = Make("layer", "layer", typeof(SpriteRenderer), typeof(ParallaxLayer));
            layer.transform.SetParent(Make("background", "Untagged", typeof(ParallaxBackground)).transform);
            var parallax = layer.GetComponent<ParallaxLayer>();
            parallax.x1 = 100; parallax.x2 = -700; parallax.parallaxFactor = 0.5f;
            var dns = cam.GetComponent<DayNightScript>();
            dns.sunset = sunset;
            dns.ratusha = ratusha;
            AddUnitsObjects();
            // What a world's save holds besides SaveLoad's values: the objects of these tags, with
            // these scripts' fields.
            var save = cam.GetComponent<SaveEntropy>();
            save.Patterns = Saved.Select(p => Prefab(p.Key, p.Key, p.Value)).ToArray();
            save.AllowedComponents = Saved.Select(p => p.Value.Name).Distinct().ToArray();
            BuildRaids(dns);
        }

        static readonly KeyValuePair<string, Type>[] Saved =
        {
            Pair("man", typeof(Aborigen)), Pair("woman", typeof(Aborigen)), Pair("hero", typeof(HeroScript)), Pair("soldier", typeof(SoldierScript)),
            Pair("house", typeof(BuildingScript)), Pair("farm", typeof(BuildingScript)), Pair("tree", typeof(ObjectScript)), Pair("stone", typeof(ObjectScript)),
        };
        static KeyValuePair<string, Type> Pair(string tag, Type script) { return new KeyValuePair<string, Type>(tag, script); }

        // A prefab as the build holds it: the kit of engine components and the script, its
        // Inspector values filled.
        public static GameObject Prefab(string name, string tag, Type script, params string[] values)
        {
            var prefab = Player.Prefab(name);
            prefab.tag = tag;
            foreach (var t in Kit.Concat(Carried(script)).Concat(new[] { script })) Fill(Player.Add(prefab, t));
            Dress(prefab, script);
            foreach (var v in values)
            {
                var kv = v.Split(new[] { '=' }, 2);
                if (kv[0] == "name") { prefab.name = kv[1]; continue; }
                var f = script.GetField(kv[0]);
                if (f == null) throw new ArgumentException(script.Name + " has no field " + kv[0]);
                f.SetValue(prefab.GetComponents(script)[0],
                    f.FieldType == typeof(GameObject) ? GameObject.Find(kv[1]) : f.FieldType.IsEnum ? Enum.Parse(f.FieldType, kv[1]) : Convert.ChangeType(kv[1], f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
            }
            return prefab;
        }

        // Components a script's prefab carries besides the kit, where the script gets them from its
        // own object without a check: BlendScript (units and the world's objects switch it with
        // their visibility), soil its grass, particles their renderer, fog hiders their mesh, the
        // haze's pivots their sway.
        static readonly Dictionary<Type, Type[]> Carries = new Dictionary<Type, Type[]>
        {
            { typeof(OrcScript), new[] { typeof(BlendScript) } },
            { typeof(CoboldScript), new[] { typeof(BlendScript) } },
            { typeof(FireScript), new[] { typeof(BlendScript) } },
            { typeof(ObjectScript), new[] { typeof(BlendScript) } },
            { typeof(AnimalScript), new[] { typeof(BlendScript) } },
            { typeof(RabbitScript), new[] { typeof(BlendScript) } },
            { typeof(SoilScript), new[] { typeof(GrassWindScript) } },
            { typeof(ParticleBlend), new[] { typeof(ParticleSystemRenderer) } },
            { typeof(FogHider), new[] { typeof(MeshRenderer) } },
            { typeof(HazePivotScript), new[] { typeof(PivotScript) } },
        };
        static Type[] Carried(Type script) { Type[] t; return Carries.TryGetValue(script, out t) ? t : Type.EmptyTypes; }

        // ---- Inspector values ----
        // What the engine gives a script's serialized fields that the scene leaves unset: empty
        // strings, lists and arrays, new [Serializable] objects, blank placeholder assets, and the
        // build's animator controller (Scenes.Clips.cs), also an animator's.
        public static void Fill(Component c)
        {
            var animator = c as Animator;
            if (animator != null) animator.runtimeAnimatorController = Controller("controller");
            if (c.GetType().Assembly == typeof(Component).Assembly) return;
            for (var t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
                    if (f.GetValue(c) != null) continue;
                    var v = Own.Contains(f.Name) ? Mine(c.gameObject, f.FieldType)
                        : f.FieldType == typeof(GameObject) ? Referenced(c, f.Name) : Default(f.FieldType, f.Name);
                    if (v != null) f.SetValue(c, v);
                }
        }

        // The fields through which each script instantiates prefabs (Instantiate's first argument).
        static readonly Dictionary<string, string> PrefabFields = new Dictionary<string, string>
        {
            { "Aborigen", "birdy firstsecond ghost healing" },
            { "AborigenScript", "blood" },
            { "AnimalScript", "blood" },
            { "ArrowScript", "blood elemblood stone" },
            { "BanditScript", "blood tent" },
            { "BuildingScript", "arrow cobold desertshot desertswamp desertwar nordaxe spearman" },
            { "CloudSpawn", "animal bear bush deer ironstone mushroom palm rabbit raindrop stone tree" },
            { "CoboldScript", "blood" },
            { "CreateScript", "elem" },
            { "DayNightScript", "crowd dtrader dwarprefab gtrader meteor nordaxe nordbow nordhouseinactive reaper seabeast skeleton skeletonarcher skeletonheavy" },
            { "DesertScript", "arrow blood elemblood" },
            { "DtravelerScript", "man" },
            { "DwarfScript", "bullet tent" },
            { "FlagshtokScript", "candle reaper" },
            { "HeroScript", "bigbullet blood bullet bush dflag flag healing magicbush ravens rune1 rune2 rune3 skeleton tower treant ult" },
            { "MercenaryScript", "blood flaggprefab healing" },
            { "MeteorScript", "meteor parts" },
            { "NPCScript", "fear" },
            { "NecrScript", "askel hskel reaper skel" },
            { "NordScript", "stoneparticles treeparticles" },
            { "OrcScript", "arrow blood bloodf elemblood" },
            { "RandomSpawner", "boneyard rogue1 rogue2 roguecamp temple" },
            { "SeabeastsSpawner", "crab hound naga1 naga2" },
            { "ShellScript", "stoneparticle" },
            { "ShipScript", "desant" },
            { "SoldierScript", "arrow blood bullet darkball disk fireball flaggprefab healing iceball man shell" },
            { "TrapScript", "blood bones" },
            { "TravelerScript", "blood sockman" },
        };
        // Objects a script's object carries as its children, by script.
        static readonly Dictionary<string, string> ChildFields = new Dictionary<string, string>
        {
            { "Aborigen", "spriteobj" }, { "FonarScript", "torch" },
        };
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        // A GameObject field that the scene leaves unset stays null (it is set while the game runs),
        // unless the script instantiates it (a blank prefab placeholder) or it is a child object.
        static GameObject Referenced(Component c, string field)
        {
            string list;
            if (ChildFields.TryGetValue(c.GetType().Name, out list) && list.Split(' ').Contains(field))
            {
                var child = Player.Child(c.gameObject, field);
                Player.Add(child, typeof(SpriteRenderer));
                return child;
            }
            if (!PrefabFields.TryGetValue(c.GetType().Name, out list) || !list.Split(' ').Contains(field)) return null;
            GameObject p;
            // A spec named "Script.field" holds for that script's field only (e.g. the archers' arrow).
            string key = Specs().Any(x => x.Field == c.GetType().Name + "." + field) ? c.GetType().Name + "." + field : field;
            if (!prefabs.TryGetValue(key, out p)) prefabs[key] = p = Known(key) ?? Blank(field);
            return p;
        }

        // What a prefab the build holds carries, where the scripts rely on it: its script, tag and
        // name, and Inspector values as "field=value" (the place command's form).
        public class Spec
        {
            public string Field, Script, Tag, Name;
            public string[] Values = new string[0];
        }
        static Spec S(string field, string script, string tag, string name = null, params string[] values)
        {
            return new Spec { Field = field, Script = script, Tag = tag, Name = name ?? field, Values = values };
        }
        // The specs by part of the game, each in its own file (Scenes.*.cs).
        static IEnumerable<Spec> Specs() { return GameSpecs.Concat(UnitSpecs).Concat(EnemySpecs).Concat(NatureSpecs); }

        static GameObject Known(string field)
        {
            var spec = Specs().FirstOrDefault(x => x.Field == field);
            return spec == null ? null : spec.Script == null ? Player.Prefab(spec.Name) : Prefab(spec.Name, spec.Tag, typeof(MenuScript).Assembly.GetType(spec.Script, true), spec.Values);
        }

        static GameObject Blank(string name)
        {
            var p = Player.Prefab(name);
            foreach (var t in Kit) Fill(Player.Add(p, t));
            return p;
        }

        // Fields through which the scripts reach their own object's components: the Inspector
        // points them at that object's component (a restored object's Start does not set them).
        static readonly string[] Own = { "SR", "BC", "anim", "thissource", "AU", "thisa", "myTransform" };
        static object Mine(GameObject go, Type t) { return go.GetComponents(t).FirstOrDefault(); }

        static object Default(Type t, string name)
        {
            if (t == typeof(string)) return "";
            if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
            if (t == typeof(Texture2D)) return new Texture2D(64, 64) { name = name };
            if (t == typeof(RuntimeAnimatorController)) return Controller(name);
            if (t == typeof(Texture) || t == typeof(MovieTexture) || t == typeof(GUISkin) || t == typeof(AudioClip) || t == typeof(Sprite)
                || t == typeof(Material) || t == typeof(AnimationClip))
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
