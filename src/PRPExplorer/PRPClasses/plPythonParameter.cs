/*
 * Reads and writes one Python parameter record: a 32-bit ID, a 32-bit type tag, then a payload
 * whose layout depends on the tag. Read decodes the payload into a ParamEncapsulator, which keeps
 * one value and the storage kind it was built from. Write picks the payload layout from that
 * storage kind, not from the tag. After a reference payload is repointed, SyncRefAndType
 * recomputes the tag from the target's object type so the tag and payload agree again.
 */
using System;
using System.Text;
using System.IO;
using static Solririo.UruPrpUtils;
using System.IO.Compression;

namespace Solririo.PRPExplorer.PRPClasses
{
    public class plPythonParameter
    {
        public Int32 ID;
        /// <summary>
        /// Wire tag for the payload. Write emits it unchanged, so it must match Param.Type, or Read
        /// will later parse the payload with the wrong layout.
        /// </summary>
        public valueType Type;
        public ParamEncapsulator Param;

        /// <summary>
        /// Holds one value of one of five kinds. Type records which data field the constructor set,
        /// and the other fields keep their defaults.
        /// </summary>
        public class ParamEncapsulator
        {
            public EasyValueType Type;

            public UruObjectRef RefData;

            public Boolean BooData;
            public Int32 NumData;
            public Single SinData;
            public String StrData;

            public ParamEncapsulator(UruObjectRef data)
            {
                Type = EasyValueType.kKeyRef;
                RefData = data;
            }
            public ParamEncapsulator(Int32 data)
            {
                Type = EasyValueType.kInt;
                NumData = data;
            }
            public ParamEncapsulator(Single data)
            {
                Type = EasyValueType.kFloat;
                SinData = data;
            }
            public ParamEncapsulator(String data)
            {
                Type = EasyValueType.kString;
                StrData = data;
            }
            public ParamEncapsulator(Boolean data)
            {
                Type = EasyValueType.kBool;
                BooData = data;
            }

        }

        /// <summary>
        /// Reads from the current stream position. For kNone, or any tag not listed below, no
        /// payload is read and Param keeps whatever it held before.
        /// </summary>
        public void Read(BinaryReader r)
        {
            ID = r.ReadInt32();
            Type = (valueType)r.ReadInt32();
            byte[] l;

            switch (Type)
            {
                case valueType.kInt:
                    Param = new ParamEncapsulator(r.ReadInt32());
                    break;
                case valueType.kBoolean:
                    // Booleans take a full 32-bit integer; any nonzero value reads as true (2
                    // gives true, 0 gives false).
                    Param = new ParamEncapsulator(Convert.ToBoolean(r.ReadInt32()));
                    break;
                case valueType.kFloat:
                    Param = new ParamEncapsulator(r.ReadSingle());
                    break;
                case valueType.kString:
                case valueType.kAnimationName:
                    // Strings are a 32-bit byte count followed by that many bytes, decoded with
                    // code page 28591, the same one Write uses. A count of 0 gives an empty
                    // string.
                    l = r.ReadBytes(r.ReadInt32());
                    Param = new ParamEncapsulator(Encoding.GetEncoding(28591).GetString(l));
                    break;
                case valueType.kSceneObject:
                case valueType.kSceneObjectList:
                case valueType.kActivatorList:
                case valueType.kResponderList:
                case valueType.kDynamicText:
                case valueType.kGUIDialog:
                case valueType.kExcludeRegion:
                case valueType.kAnimation:
                case valueType.kGUIPopUpMenu:
                case valueType.kGUISkin:
                case valueType.kWaterComponent:
                case valueType.kSwimCurrentInterface:
                case valueType.kMaterialAnimation:
                case valueType.kGrassShaderComponent:
                case valueType.kBehavior:
                case valueType.kMaterial:
                case valueType.kClusterComponentList:
                    // Every reference-like tag shares one layout read by ReadIn, so only the Type
                    // field keeps the specific tag.
                    UruObjectRef obj = new UruObjectRef();
                    obj.ReadIn(r);
                    Param = new ParamEncapsulator(obj);
                    break;
            }
        }

        /// <summary>
        /// Param must be set. The payload follows Param.Type, so a kString tag holding an int
        /// payload writes four raw bytes where Read expects a length-prefixed string.
        /// </summary>
        public void Write(BinaryWriter w)
        {
            w.Write(ID);
            w.Write((Int32)Type);
            switch (Param.Type)
            {
                case EasyValueType.kBool:
                    w.Write(Convert.ToInt32(Param.BooData));
                    break;
                case EasyValueType.kFloat:
                    w.Write(Param.SinData);
                    break;
                case EasyValueType.kInt:
                    w.Write(Param.NumData);
                    break;
                case EasyValueType.kKeyRef:
                    Param.RefData.Write(w);
                    break;
                case EasyValueType.kString:

                    // The prefix is the encoded byte count, which Read uses to know how many bytes
                    // to take.
                    byte[] bytes = System.Text.Encoding.GetEncoding(28591).GetBytes(Param.StrData);
                    w.Write(bytes.Length);
                    w.Write(bytes);
                    break;
            }
        }

        /// <summary>
        /// Only meaningful when Param wraps a reference, since it reads Param.RefData, which only
        /// the reference constructor sets. For example, a ResponderModifier target gives
        /// kResponderList and a SceneObject gives kSceneObjectList. Object types not listed leave
        /// Type unchanged.
        /// </summary>
        public void SyncRefAndType()
        {
            switch ((ObjectType)Param.RefData.ObjectDesc.ObjectType)
            {
                case ObjectType.SceneObject: Type = valueType.kSceneObjectList; break;
                case ObjectType.MipMap: Type = valueType.kMaterial; break;
                case ObjectType.LogicModifier:
                case ObjectType.PythonFileMod:
                case ObjectType.SittingModifier:
                case ObjectType.AnimEventModifier:
                case ObjectType.NPCSpawnMod: Type = valueType.kActivatorList; break;
                case ObjectType.ResponderModifier: Type = valueType.kResponderList; break;
                case ObjectType.DynamicTextMap: Type = valueType.kDynamicText; break;
                case ObjectType.GUIDialogMod: Type = valueType.kGUIDialog; break;
                case ObjectType.ExcludeRegionModifier: Type = valueType.kExcludeRegion; break;
                case ObjectType.AGMasterMod: Type = valueType.kAnimation; break;
                case ObjectType.OneShotMod:
                case ObjectType.MultiStageBehMod: Type = valueType.kBehavior; break;
                case ObjectType.WaveSet7: Type = valueType.kWaterComponent; break;
                case ObjectType.SwimCircularCurrentRegion:
                case ObjectType.SwimStraightCurrentRegion: Type = valueType.kSwimCurrentInterface; break;
                case ObjectType.LayerAnimation: Type = valueType.kMaterialAnimation; break;
                case ObjectType.ClusterGroup: Type = valueType.kClusterComponentList; break;
            }
        }

        /// <summary>
        /// In-memory storage kind only; it is never written, so its numbering is independent of
        /// valueType.
        /// </summary>
        public enum EasyValueType
        {
            kKeyRef,
            kString,
            kInt,
            kBool,
            kFloat,
        }

        /// <summary>
        /// Wire values follow declaration order from 1 (kInt=1, kFloat=2, kBoolean=3, kString=4).
        /// Inserting or reordering members shifts every later value and breaks reading of existing
        /// data.
        /// </summary>
        public enum valueType
        {
            kInt = 1,
            kFloat,
            kBoolean,
            kString,
            kSceneObject,
            kSceneObjectList,
            kActivatorList,
            kResponderList,
            kDynamicText,
            kGUIDialog,
            kExcludeRegion,
            kAnimation,
            kAnimationName,
            kBehavior,
            kMaterial,
            kGUIPopUpMenu,
            kGUISkin,
            kWaterComponent,
            kSwimCurrentInterface,
            kClusterComponentList,
            kMaterialAnimation,
            kGrassShaderComponent,
            kNone,
        }
    }

}
