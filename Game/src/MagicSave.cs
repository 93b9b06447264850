/*
 * Turns game objects into one delimited string and restores them from it. Saving writes, for each
 * print, its name, its position and chosen public fields of its components, read by reflection as
 * name, type and value text. GetGameObjectMap decides which components and fields are written.
 * Loading copies a pattern object once per saved entry, then writes the parsed values into its
 * components, matched by type name and field name. Both directions rely on the same nesting of
 * Separators.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Reflection;

public class MagicSave {
    /// <summary>
    /// Nesting levels: index 3 ends each object, 4 splits name, position and component data, 2
    /// surrounds component names and field blocks, 1 splits a field's name, type and value, and 0
    /// ends each field. Each is one character, so splitting on ToCharArray splits on exactly that
    /// separator.
    /// </summary>
    public static string[] Separators = { "|", "Ⓐ", "Ⓑ", "Ⓒ", "Ⓓ" };

    public static string SaveGameObjects(GameObjectPrint[] Prints, GameObjectMap Map) {
        string Result = SerializeGameObjects(Prints, Map);
        return Result;
    }

    static string SerializeGameObjects(GameObjectPrint[] Prints, GameObjectMap Map) {
        string Result = string.Empty;
        foreach (GameObjectPrint print in Prints) {
            string Data = GetGameObjectData(print, Map);

            // The trailing separator at index 3 ends every object, so the empty entry it leaves on
            // load is dropped by RemoveEmptyEntries.
            string str = string.Format("{0}" + Separators[4] + "{1}" + Separators[4] + "{2}" + Separators[3], print.Name, GPrefs.StringVector3(print.Position), Data);
            Result += str;
        }
        return Result;
    }

    public static void LoadGameObjects(string key, GameObject Pattern) {
        string data = GPrefs.GetString(key, string.Empty);
        if (data != string.Empty) {
            string[] GameObjects = data.Split(Separators[3].ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            foreach (string go in GameObjects) {
                string[] GameObjectData = go.Split(Separators[4].ToCharArray());

                string Name = GameObjectData[0];
                Vector3 Position = (Vector3)ParseValue(GameObjectData[1], "Vector3");

                // Every entry is a copy of the same Pattern, so only components the pattern
                // already has can receive saved data.
                GameObject newGO = GameObject.Instantiate(Pattern);
                newGO.name = Name;
                newGO.transform.position = Position;

                Component[] components = newGO.GetComponents(typeof(Component));
                foreach (Component c in components) {
                    if (GameObjectData[2] != string.Empty) {
                        string[] ComponentsData = GameObjectData[2].Split(Separators[2].ToCharArray());
                        // Component data is name, block pairs with a trailing separator. For
                        // example "A⒝f⒝B⒝g⒝" splits into five entries, giving pairs (A,f) and
                        // (B,g); at i = 4 the check 5 < 5 fails, so the empty tail is skipped.
                        for (int i = 0; i + 1 < ComponentsData.Length; i+=2) {
                            string CName = ComponentsData[i];
                            string CData = ComponentsData[i+1];
                            // Matching uses only the short type name, and every pair with that
                            // name is applied in saved order.
                            if (CName == c.GetType().Name) {
                                SetComponentData(c, CData);
                            }
                        }
                    }
                }
            }
        }
    }

    public static string GetGameObjectData(GameObjectPrint Print, GameObjectMap Map) {
        Component[] components = Print.Components;
        string Result = string.Empty;
        foreach (Component c in components) {
            foreach (MapComponent mapc in Map.Components) {
                // A component is written once for each map entry with its type name; components
                // with no entry are left out.
                if (mapc.Name == c.GetType().Name) {
                    string CompData = GetComponentData(c, mapc.Fields);
                    Result += CompData;
                }
            }
        }
        return Result;
    }

    public static GameObjectMap GetGameObjectMap(GameObjectPrint Print, string[] AllowedComponents) {
        List<MapComponent> ComponentsList = new List<MapComponent>();
        Component[] components = Print.Components;
        foreach (Component c in components) {
            bool IsAllowed = false;
            foreach (string AllowedComponent in AllowedComponents) {
                if (AllowedComponent == c.GetType().Name) {
                    IsAllowed = true;
                }
            }
            if (IsAllowed) {
                FieldInfo[] fields = c.GetType().GetFields();
                List<MapField> fieldList = new List<MapField>();
                for (int i = 0; i < fields.Length; i++) {
                    string MName = fields[i].Name;
                    string MType = fields[i].FieldType.Name;
                    // Only public fields of these six types are mapped, which are the types
                    // ParseValue can read back.
                    bool Allowed = MType == "String" || MType == "Boolean" || MType == "Single" || MType == "Int32" || MType == "Vector2" || MType == "Vector3";
                    if (Allowed) {
                        fieldList.Add(new MapField() {
                            Name = MName,
                            Type = MType
                        });
                    }
                }
                ComponentsList.Add(new MapComponent() {
                    Name = c.GetType().Name,
                    Fields = fieldList.ToArray()
                });
            }
        }
        return new GameObjectMap() {
            Tag = Print.Tag,
            Components = ComponentsList.ToArray()
        };
    }

    //Преобразовывает конкретный компонент в строчку 
    public static string GetComponentData(Component c, MapField[] requiredFields) {
        string ComponentName = c.GetType().Name;
        string Result = string.Empty;
        FieldInfo[] fields = c.GetType().GetFields();
        for (int i = 0; i < fields.Length; i++) {
            bool AllowedField = false;
            foreach (MapField mf in requiredFields) {
                // Only names are compared, so the field type written comes from the component's
                // actual field, not from the MapField.
                if (mf.Name == fields[i].Name) {
                    AllowedField = true;
                }
            }
            if (AllowedField) {
                string MName = fields[i].Name;
                string MType = fields[i].FieldType.Name;
                // A null field value, such as an unset string, is written as an empty value.
                object FValue = fields[i].GetValue(c);
                string MValue = FValue == null ? string.Empty : FValue.ToString();
                // Separator characters inside a value become "?", so such a string loads back
                // altered but cannot shift the split positions.
                MValue = CutSeparators(MValue);
                string str = string.Format("{0}" + Separators[1] + "{1}" + Separators[1] + "{2}" + Separators[0], MName, MType, MValue);
                Result += str;
            }
        }
        // The trailing separator produces the empty last entry that the pair loop in
        // LoadGameObjects steps over.
        string CompString = string.Format("{0}" + Separators[2] + "{1}" + Separators[2], ComponentName, Result);
        return CompString;
    }

    public static void SetComponentData(Component c, string Data) {
        if (Data != string.Empty) {
            FieldInfo[] fields = c.GetType().GetFields();
            string[] comp = Data.Split(Separators[0].ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            foreach (string fieldData in comp) {
                string[] data = fieldData.Split(Separators[1].ToCharArray());
                // A field whose text is malformed or fails to parse throws here; it is logged and
                // skipped, and the remaining fields are still applied.
                try {
                    string name = data[0];
                    string type = data[1];
                    // The type written in the string, not the field's current type, chooses the
                    // parser.
                    object val = ParseValue(data[2], type);
                    for (int i = 0; i < fields.Length; i++) {
                        if (fields[i].Name == name) {
                            fields[i].SetValue(c, val);
                        }
                    }
                }
                catch (Exception ex) {
                    Debug.Log(string.Format("Пердимонокль: {0}\nEx: {1}", fieldData, ex.ToString()));
                }
            }
        }
    }

    public static string CutSeparators(string input) {
        for (int i = 0; i < Separators.Length; i++) {
            input = input.Replace(Separators[i], "?");
        }
        return input;
    }

    /// <summary>
    /// An unknown type name matches no branch and returns null. Numbers are parsed with the current
    /// culture's format.
    /// </summary>
    public static object ParseValue(string val, string type) {
        object result = null;

        if (type == "String") result = val;
        if (type == "Int32") result = int.Parse(val);
        if (type == "Boolean") result = bool.Parse(val);
        if (type == "Single") result = float.Parse(val);

        if (type == "Vector2") {
            // Parentheses are stripped, then commas split the rest. For example "(1.5, 2.0)" gives
            // "1.5, 2.0" and then "1.5" and " 2.0"; float.Parse accepts the leading space.
            string[] ValString = val.Split(new char[] { '(', ')' }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            Vector2 ValVect = new Vector2(float.Parse(ValString[0]), float.Parse(ValString[1]));
            result = ValVect;
        }

        if (type == "Vector3") {
            string[] ValString = val.Split(new char[] { '(', ')' }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            Vector3 ValVect = new Vector3(float.Parse(ValString[0]), float.Parse(ValString[1]), float.Parse(ValString[2]));
            result = ValVect;
        }

        return result;
    }
}
