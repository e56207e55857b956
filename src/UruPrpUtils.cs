/*
 * Reads and writes object records from a page file. Each record is a two-byte type code, then a
 * descriptor (flag byte, page id, page type, an extra byte only when the flag is 2, the type code
 * again, and a name), then a raw byte block. The length of that block is the caller-supplied
 * object size minus the header. UruObject drives the path: it reads through UruObjectDesc.ReadIn,
 * checks that the two type codes agree, and writes back in the same field order, with its Size
 * property recomputing the total from descriptor and data. Subclasses such as hsKeyedObject hook
 * in through the virtual Parse, which exposes the raw block as an ASCII reader, and the virtual
 * Create. UruObjectRef wraps an optional descriptor behind a one-byte presence marker, while the
 * ObjectType enum and GetObjectTypeName turn type codes into labelled names.
 */
using System;
using System.IO;
using System.Text;

namespace Solririo
{
    /// <summary>
    /// Contains supporting definitions for plNull.prp creation and manipulation.
    /// </summary>
    public class UruPrpUtils
    {
        /// <summary>
        /// Types of plasma clients. Used in plNull.prp as cross-references.
        /// </summary>
        internal static readonly uint[] crossRef = { 0x6C0A5452, 0x03827D0F, 0x3A170B92, 0x16DB7FC2 };

        /// <summary>
        /// Struct containing information on a Page.
        /// </summary>
        public struct SimplePage
        {
            /// <summary>
            /// Plain data holder with no validation of its own; ID and Type are stored exactly as
            /// given to the constructors, and nothing in this struct interprets them.
            /// </summary>
            public int ID;
            public ushort Type;
            public string Age;
            public string Name;

            /// <summary>
            /// Minimal constructor: sets Age and Name to empty strings rather than leaving them
            /// null, so code reading them can call string members without a null check.
            /// </summary>
            public SimplePage(int id, ushort type)
            {
                ID = id;
                Type = type;
                Age = "";
                Name = "";
            }

            /// <summary>
            /// Chains to the two-argument constructor first, so ID and Type are set there. The Age
            /// and Name it assigns are then replaced by the given values, which are stored as
            /// passed, null included.
            /// </summary>
            public SimplePage(int id, ushort type, string age, string name) : this(id, type)
            {
                Age = age;
                Name = name;
            }
        }

        /// <summary>
        /// Names a typed, named object on a page. Page is a struct, so assigning it stores a copy,
        /// and later changes to the caller's SimplePage are not seen through this field.
        /// </summary>
        public struct SimpleRef
        {
            public SimplePage Page;
            public UInt16 Type;
            public string Name;

            /// <summary>
            /// All three values are stored as given; nothing checks that the name or type fit the
            /// page.
            /// </summary>
            public SimpleRef(SimplePage page, ushort type, string name)
            {
                Page = page;
                Type = type;
                Name = name;
            }
        }

        /// <summary>
        /// Struct for storing a UruObject Descriptor.
        /// </summary>
        public struct UruObjectDesc
        {
            /// <summary>
            /// Must be 0 or 2 when read from a stream: 2 means one extra byte (ExtraFlag) follows
            /// the page type, and any other nonzero value makes ReadIn throw.
            /// </summary>
            public byte WeirdFlag;
            /// <summary>
            /// Cast straight from the stream's ushort, so a value matching no PageType member is
            /// kept as an unnamed number rather than rejected.
            /// </summary>
            public PageType PageType;
            /// <summary>
            /// Only read and written when WeirdFlag is 2; otherwise it keeps whatever value the
            /// struct already held and never reaches the stream.
            /// </summary>
            public byte ExtraFlag;
            /// <summary>
            /// Repeats the object's type code inside the descriptor; UruObject.ReadIn throws if it
            /// differs from the code that precedes the descriptor.
            /// </summary>
            public ushort ObjectType;
            public UruString ObjectName;
            /// <summary>
            /// Declared after PageType but read and written before it; the stream order is the one
            /// ReadIn and Write follow, not the declaration order.
            /// </summary>
            public int PageId;

            /// <summary>
            /// Size of the object descriptor.
            /// </summary>
            public int Size
            {
                // Counts the serialized bytes: flag 1 + page id 4 + page type 2 + object type 2
                // gives 9 fixed bytes, so the other 2 of the 11, plus the text length, are what
                // the formula takes the name to occupy. One more byte is added when WeirdFlag is
                // 2, so a 10-character name gives 21, or 22 with the extra byte.
                get
                {
                    // Any exception while reading the name's text length makes Size report 1
                    // instead of propagating, so callers get a number even for a descriptor whose
                    // name was never filled in.
                    try { return (ObjectName.Text.Length + 11 + (WeirdFlag == 2 ? 1 : 0)); }
                    catch { return 1; }
                }
            }

            /// <summary>
            /// Update UruObjectDesc from a stream.
            /// </summary>
            /// <param name="Reader"></param>
            public void ReadIn(BinaryReader Reader)
            {
                // Field order here must match Write exactly: flag, page id, page type, the
                // optional extra byte, object type, then name.
                WeirdFlag = Reader.ReadByte();
                // BinaryReader reads this and the ushort fields little-endian, and BinaryWriter
                // writes them the same way, so byte order is kept across a read and write.
                PageId = Reader.ReadInt32();
                PageType = (PageType) Reader.ReadUInt16();
                // Flag 0 goes straight on to the object type. Flag 2 adds one byte, and any other
                // value throws after seven bytes have already been consumed, leaving the stream
                // partway through the record.
                if (WeirdFlag != 0)
                {
                    if (WeirdFlag == 2)
                        ExtraFlag = Reader.ReadByte();
                    else
                        throw new Exception(string.Format("Unknown 'WeirdFlag' value:{0} found in Object Descriptor.", WeirdFlag));
                }

                ObjectType = Reader.ReadUInt16();
                // The name is read by UruString from the current position, so it has to come after
                // the type code; its length feeds Size later.
                ObjectName = new UruString(Reader);
            }

            /// <summary>
            /// Write back to the stream.
            /// </summary>
            /// <param name="Writer"></param>
            public void Write(BinaryWriter Writer)
            {
                // Writes the same sequence ReadIn consumes, with PageType going out as its
                // underlying ushort.
                Writer.Write(WeirdFlag);
                Writer.Write(PageId);
                Writer.Write((ushort)PageType);
                // Only flag value 2 produces the extra byte here; a nonzero flag other than 2 is
                // written with no extra byte and no exception.
                if(WeirdFlag == 2)
                    Writer.Write(ExtraFlag);
                Writer.Write(ObjectType);
                // The name goes out last, mirroring ReadIn; its encoding is left entirely to
                // UruString.
                ObjectName.WriteOut(Writer);
            }

            /// <summary>
            /// Returns object name as a string.
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                // Delegates to the name's own ToString; UruObjectRef and UruObject reuse this for
                // their display text.
                return ObjectName.ToString();
            }
        }

        /// <summary>
        /// Struct for storing a UruObject Reference.
        /// </summary>
        public struct UruObjectRef
        {
            /// <summary>
            /// Flag for verifying a reference.
            /// </summary>
            public bool Exists;
            /// <summary>
            /// If 'Exists == true', this contains a UruObjectDesc.
            /// </summary>
            public UruObjectDesc ObjectDesc;

            /// <summary>
            /// Write an object reference to a stream.
            /// </summary>
            /// <param name="Writer"></param>
            public void Write(BinaryWriter Writer)
            {
                // The marker byte is 1 when a descriptor follows and 0 when the reference is
                // empty, the two values ReadIn recognises.
                if (Exists)
                {
                    Writer.Write((byte)1);
                    ObjectDesc.Write(Writer);
                }
                else
                    Writer.Write((byte)0);
            }

            /// <summary>
            /// Update UruObject with the data from a stream.
            /// </summary>
            /// <param name="Reader"></param>
            public void ReadIn(BinaryReader Reader)
            {
                // Only this one marker byte is read when no descriptor follows.
                byte b = Reader.ReadByte();
                // A marker of 0 clears Exists. Any value other than 0 or 1 matches neither branch,
                // so only the marker is consumed, and Exists and ObjectDesc keep their previous
                // values.
                if (b == 0)
                    Exists = false;
                else if (b == 1)
                {
                    Exists = true;
                    // A fresh descriptor is created before reading, so fields such as ExtraFlag
                    // start at zero rather than carrying over from an earlier read into the same
                    // reference.
                    ObjectDesc = new UruObjectDesc();
                    // ObjectDesc is a field, not a property, so this mutating call fills the
                    // stored struct itself rather than a temporary copy.
                    ObjectDesc.ReadIn(Reader);
                }
            }

            /// <summary>
            /// Returns name of object desc.
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                // An empty reference shows the literal text NULL and never touches the default
                // descriptor, whose name may not be set.
                if (Exists)
                    return ObjectDesc.ToString();
                else
                    return "NULL";
            }
        }

        /// <summary>
        /// The common denominator for all Plasma Games. A UruObject is the simplest representation of an
        /// object in UU, and therefore serves as the base class for all other Uru Classes.
        /// </summary>
        public class UruObject
        {
            /// <summary>
            /// Read from the first two bytes of the record and compared with ObjectDesc.ObjectType;
            /// the two must agree or ReadIn throws.
            /// </summary>
            public ObjectType Type;
            /// <summary>
            /// Held as a struct field, so assignments to its members, as in the PageId setter and
            /// ReadIn, change this object's descriptor directly.
            /// </summary>
            public UruObjectDesc ObjectDesc;
            /// <summary>
            /// Everything after the descriptor, kept unparsed; WriteOut writes it back verbatim and
            /// Parse reads from it. It is null until ReadIn runs or a caller assigns it.
            /// </summary>
            public byte[] ObjectData;

            /// <summary>
            /// Passes through to the descriptor's page id, which Write serializes, so a change here
            /// changes the bytes WriteOut produces.
            /// </summary>
            public int PageId
            {
                get
                { return ObjectDesc.PageId; }
                set
                {
                    // The comparison only skips an assignment of an equal value; the stored page
                    // id ends up the same either way.
                    if (value != ObjectDesc.PageId)
                        ObjectDesc.PageId = value;
                }
            }

            /// <summary>
            /// Leaves every field at its default, including a null ObjectData, so Size and WriteOut
            /// throw until ObjectData is assigned.
            /// </summary>
            public UruObject()
            {
            }

            /// <summary>
            /// Create a UruObject from a FileStream, reading from its current position.
            /// </summary>
            /// <param name="FStream"></param>
            public UruObject(FileStream FStream) : this()
            {
                // The whole stream length, not the bytes left after the current position, is
                // passed as the object size, so the data count is computed as if this one object
                // fills the file.
                ReadIn(new BinaryReader(FStream), (uint) FStream.Length);
            }

            /// <summary>
            /// Create a UruObject from a PRPExplorer.IndexEntry and BinaryReader.
            /// </summary>
            /// <param name="Index"></param>
            /// <param name="Reader"></param>
            public UruObject(PRPExplorer.IndexEntry Index, BinaryReader Reader) : this()
            {
                // The index entry supplies the object's total size. The reader must already sit at
                // the object's first byte, since ReadIn starts with the type code.
                ReadIn(Reader, Index.Size);
            }

            /// <summary>
            /// Read in the object data from a stream.
            /// </summary>
            /// <param name="reader"></param>
            /// <param name="size"></param>
            private void ReadIn(BinaryReader reader, uint size)
            {
                // Order is fixed: type code, descriptor, consistency check, then the raw data
                // sized from what is left of the total.
                Type = (ObjectType) reader.ReadUInt16();
                // ObjectDesc is a field, so this call fills the stored descriptor directly; its
                // Size is valid for the data-length arithmetic only after this read.
                ObjectDesc.ReadIn(reader);
                // A mismatch throws before the data block is read, leaving the stream just after
                // the descriptor and ObjectData unchanged.
                if (((ushort) Type) != ObjectDesc.ObjectType)
                    throw new Exception("Object type header does not match internal object type.");

                // Data length is the total size less the 2-byte type code and the descriptor: a
                // 100-byte object with a 21-byte descriptor yields 77 data bytes. A size below 2 +
                // ObjectDesc.Size gives a negative count, which ReadBytes rejects with an
                // exception, and a stream that ends early returns fewer bytes than asked.
                ObjectData = reader.ReadBytes((int) size - 2 - ObjectDesc.Size);
            }

            /// <summary>
            /// Write the object data back to the file.
            /// </summary>
            /// <param name="writer"></param>
            public void WriteOut(BinaryWriter writer)
            {
                // Mirrors ReadIn's order: type code, descriptor, data, so an object read in can be
                // written back in the same layout.
                writer.Write((ushort) Type);
                ObjectDesc.Write(writer);
                // The byte-array overload writes the bytes with no length prefix; a reader
                // recovers the length from the object size instead.
                writer.Write(ObjectData);
            }

            /// <summary>
            /// Return object size.
            /// </summary>
            public uint Size
            {
                // Inverse of the data-length arithmetic in ReadIn: with a 21-byte descriptor and
                // 77 data bytes this gives 21 + 2 + 77 = 100. Throws if ObjectData is null.
                get { return (uint)(ObjectDesc.Size + 2 + ObjectData.Length); }
            }

            /// <summary>
            /// Returns a reader that references the object data.
            /// </summary>
            protected virtual BinaryReader Parse()
            {
                // The stream shares the ObjectData array rather than copying it and cannot grow,
                // so reads see the array's current contents.
                MemoryStream ms = new MemoryStream(ObjectData);
                // ASCII decoding applies to character and string reads done by overriding classes.
                // Each call returns a new reader positioned at the start of the data.
                return new BinaryReader(ms, Encoding.ASCII);
            }

            /// <summary>
            /// Hook for subclasses to write their own content; the base version writes nothing and
            /// does not touch the writer.
            /// </summary>
            public virtual void Create(BinaryWriter writer)
            {
            }

            public override string ToString()
            {
                // Objects are labelled by their descriptor name, the same text
                // UruObjectDesc.ToString returns.
                return ObjectDesc.ToString();
            }
        }

        /// <summary>
        /// Type classifications. 
        /// </summary>
        public enum ObjectType : ushort
        {
            /// <summary>
            /// Backed by ushort, so a two-byte type code read with ReadUInt16 casts directly to and
            /// from these members.
            /// </summary>
            SceneNode = 0x0000,
            SceneObject = 0x0001,
            KeyedObject = 0x0002,
            Bitmap = 0x0003,
            MipMap = 0x0004,
            CubicEnvironMap = 0x0005,
            Layer = 0x0006,
            Material = 0x0007,
            ParticleSystem = 0x0008,
            ParticleEffect = 0x0009,
            ParticleCollisionEffectBeat = 0x000A,
            ParticleFadeVolumeEffect = 0x000B,
            BoundInterface = 0x000C,
            RenderTarget = 0x000D,
            CubicRenderTarget = 0x000E,
            CubicRenderTargetModifier = 0x000f,
            ObjInterface = 0x0010,
            AudioInterface = 0x0011,
            Audible = 0x0012,
            AudibleNull = 0x0013,
            WinAudible = 0x0014,
            CoordinateInterface = 0x0015,
            DrawInterface = 0x0016,
            Drawable = 0x0017,
            DrawableMesh = 0x0018,
            DrawableIce = 0x0019,
            Physical = 0x001A,
            PhysicalMesh = 0x001B,
            SimulationInterface = 0x001C,
            CameraModifier = 0x001D,
            Modifier = 0x001E,
            SingleModifier = 0x001F,
            SimpleModifier = 0x0020,
            SimpleTMModifier = 0x0021,
            RandomTMModifier = 0x0022,
            InterestingModifier = 0x0023,
            DetectorModifier = 0x0024,
            SimplePhysicalMesh = 0x0025,
            CompoundPhysicalMesh = 0x0026,
            MultiModifier = 0x0027,
            SynchedObject = 0x0028,
            SoundBuffer = 0x0029,
            AliasModifier = 0x002A,
            PickingDetector = 0x002B,
            CollisionDetector = 0x002C,
            LogicModifier = 0x002D,
            ConditionalObject = 0x002E,
            ANDConditionalObject = 0x002F,
            ORConditionalObject = 0x0030,
            PickedConditionalObject = 0x0031,
            ActivatorConditionalObject = 0x0032,
            TimerCallbackManager = 0x0033,
            KeyPressConditionalObject = 0x0034,
            AnimationEventConditionalObject = 0x0035,
            ControlEventConditionalObject = 0x0036,
            ObjectInBoxConditionalObject = 0x0037,
            LocalPlayerInBoxConditionalObject = 0x0038,
            ObjectIntersectPlaneConditionalObject = 0x0039,
            /// <summary>
            /// Codes are not contiguous: 0x003A, for example, has no member, and casting such a
            /// code still yields an ObjectType value that simply has no name.
            /// </summary>
            PortalDrawable = 0x003B,
            PortalPhysical = 0x003C,
            SpawnModifier = 0x003D,
            FacingConditionalObject = 0x003E,
            HKPhysical = 0x003F,
            ViewFaceModifier = 0x0040,
            LayerAnimation = 0x0043,
            DrawableSpans = 0x004C,
            TwoWayWinAudible = 0x0053,
            DirectionalLightInfo = 0x0055,
            OmniLightInfo = 0x0056,
            SpotLightInfo = 0x0057,
            GUIClickMapCtrl = 0x0062,
            Occluder = 0x0067,
            LimitedDirLightInfo = 0x006A,
            AGModifier = 0x006C,
            AGMasterMod = 0x006D,
            CameraRegionDetector = 0x006F,
            LineFollowMod = 0x0071,
            SeekPointMod = 0x0076,
            OneShotMod = 0x0077,
            RandomSoundMod = 0x0079,
            PostEffectMod = 0x007A,
            ObjectInVolumeDetector = 0x007B,
            ResponderModifier = 0x007C,
            Win32StreamingSound = 0x0084,
            SoftVolumeSimple = 0x0088,
            SoftVolumeUnion = 0x008A,
            SoftVolumeIntersect = 0x008B,
            SoftVolumeInvert = 0x008C,
            Win32LinkSound = 0x008D,
            LayerLinkAnimation = 0x008E,
            ArmatureMod = 0x008F,
            ArmatureLODMod = 0x0095,
            Win32StaticSound = 0x0096,
            GUIDialogMod = 0x0098,
            CameraBrain1 = 0x0099,
            CameraModifier1 = 0x009B,
            CameraBrain1_Avatar = 0x009E,
            CameraBrain1_Fixed = 0x009F,
            GUIButtonMod = 0x00A1,
            PythonFileMod = 0x00A2,
            ExcludeRegionModifier = 0x00A4,
            VolumeSensorConditionalObject = 0x00A6,
            MsgForwarder = 0x00A8,
            Blower = 0x00A9,
            GUIListBoxMod = 0x00AA,
            GUITextBoxMod = 0x00AB,
            GUIEditBoxMod = 0x00AC,
            DynamicTextMap = 0x00AD,
            SittingModifier = 0x00AE,
            GUIUpDownPairMod = 0x00AF,
            GUIValueCtrl = 0x00B0,
            GUIKnobCtrl = 0x00B1,
            AvLadderMod = 0x00B2,
            CameraBrain1_FirstPerson = 0x00B3,
            ClothingItem = 0x00B5,
            ClothingOutfit = 0x00B6,
            ClothingBase = 0x00B7,
            GUIDragBarCtrl = 0x00B9,
            GUICheckBoxCtrl = 0x00BA,
            GUIRadioGroupCtrl = 0x00BB,
            GUIDynDisplyCrtl = 0x00BD,
            RailCameraMod = 0x00C0,
            MultiStageBehMod = 0x00C1,
            CameraBrain1_Circle = 0x00C2,
            AnimEventModifier = 0x00C4,
            AutoProfile = 0x00C5,
            GUISkin = 0x00C6,
            AVIWriter = 0x00C7,
            ParticleCollisionEffect = 0x00C8,
            ParticleCollisionEffectDie = 0x00C9,
            ParticleCollisionEffectBounce = 0x00CA,
            InterfaceInfoModifier = 0x00CB,
            SharedMesh = 0x00CC,
            ArmatureEffectsMgr = 0x00CD,
            VehicleModifier = 0x00CF,
            ParticleLocalWind = 0x00D0,
            ParticleUniformWind = 0x00D1,
            InstanceDrawInterface = 0x00D2,
            ShadowCaster = 0x00D4,
            PointShadowMaster = 0x00D5,
            DirectShadowMaster = 0x00D6,
            SubWorld = 0x00E2,
            ArmatureEffectFootSound = 0x00E4,
            EAXListenerMod = 0x00E5,
            ObjectInVolumeAndFacingDetector = 0x00E7,
            DynaFootMgr = 0x00E8,
            DynaRippleMgr = 0x00E9,
            DynaBulletMgr = 0x00EA,
            PrintShape = 0x00EC,
            DynaPuddleMgr = 0x00ED,
            GUIMultiLineEditCtrl = 0x00EE,
            LayerSDLAnimation = 0x00F0,
            ATCAnim = 0x00F1,
            AgeGlobalAnim = 0x00F2,
            SubWorldRegionDetector = 0x00F3,
            NPCSpawnMod = 0x00F5,
            ActivePrintShape = 0x00F6,
            WaveSet7 = 0x00FB,
            PanicLinkRegion = 0x00FC,
            FilterCoordInterface = 0x00FE,
            Stereizer = 0x00FF,
            DynamicEnvMap = 0x0106,
            MorphSequence = 0x0108,
            EmoteAnim = 0x0109,
            DynaRippleVSMgr = 0x010A,
            GUIProgressCtrl = 0x010C,
            MaintainersMarkerModifier = 0x010D,
            MorphDataSet = 0x010F,
            VisRegion = 0x0116,
            GUIPopUpMenu = 0x0119,
            GUIMenuItem = 0x011a,
            CoopCoordinator = 0x011b,
            Font = 0x011c,
            FontCache = 0x011d,
            RelevanceRegion = 0x011e,
            RelevanceMgr = 0x011f,
            JournalBook = 0x0120,
            LayerTargetContainer = 0x0121,
            ImageLibMod = 0x0122,
            ParticleFlockEffect = 0x0123,
            ParticleSDLMod = 0x0124,
            AgeLoader = 0x0125,
            WaveSetBase = 0x0126,
            PhysicalSndGroup = 0x0127,
            BookData = 0x0128,
            DynaTorpedoMgr = 0x0129,
            DynaTorpedoVSMgr = 0x012A,
            ClusterGroup = 0x012B,
            GameMarkerModifier = 0x012C,
            LODMipMap = 0x012D,
            SwimRegion = 0x012E,

            FadeOpacityMod = 0x012F,
            FadeOpacityLay = 0x0130,
            DistOpacityMod = 0x0131,
            /// <summary>
            /// 0x0132 has no member, so GetObjectTypeName gives that code an empty name before the
            /// hex suffix.
            /// </summary>
            SwimRegionInterface = 0x0133,
            SwimCircularCurrentRegion = 0x0134,
            ParticleFollowSystemEffect = 0x0135,
            SwimStraightCurrentRegion = 0x0136
        }

        /// <summary>
        /// Maps a two-byte type code to a display label followed by its code in hex. Some labels
        /// differ from the enum member name, so the result cannot be parsed back into the enum.
        /// </summary>
        public static string GetObjectTypeName(ushort Type)
        {
            string Name;
            // The cast never fails, so a code with no case of its own just falls through to the
            // default branch.
            switch ((ObjectType)Type)
            {
                case ObjectType.SceneNode:
                    Name = "SceneNode";
                    break;
                case ObjectType.SceneObject:
                    Name = "SceneObject";
                    break;
                case ObjectType.KeyedObject:
                    Name = "KeyedObject";
                    break;
                case ObjectType.Bitmap:
                    Name = "Bitmap";
                    break;
                case ObjectType.MipMap:
                    Name = "MipMap";
                    break;
                case ObjectType.CubicEnvironMap:
                    // This label is spelled differently from the member name CubicEnvironMap, so
                    // text comparisons against the member name will not match it.
                    Name = "CubicEnvirionMap";
                    break;
                case ObjectType.Layer:
                    Name = "Layer";
                    break;
                case ObjectType.Material:
                    Name = "Material";
                    break;
                case ObjectType.ParticleSystem:
                    Name = "ParticleSystem";
                    break;
                case ObjectType.ParticleEffect:
                    Name = "ParticleEffect";
                    break;
                case ObjectType.ParticleCollisionEffectBeat:
                    Name = "ParticleCollisionEffectBeat";
                    break;
                case ObjectType.ParticleFadeVolumeEffect:
                    Name = "ParticleFadeVolumeEffect";
                    break;
                case ObjectType.BoundInterface:
                    Name = "BoundInterface";
                    break;
                case ObjectType.RenderTarget:
                    Name = "RenderTarget";
                    break;
                case ObjectType.CubicRenderTarget:
                    Name = "CubicRenderTarget";
                    break;
                case ObjectType.CubicRenderTargetModifier:
                    // This label carries a pl prefix that the other labels in the switch do not
                    // have.
                    Name = "plCubicRenderTargetModifier";
                    break;
                case ObjectType.AudioInterface:
                    Name = "AudioInterface";
                    break;
                case ObjectType.Audible:
                    Name ="Audible";
                    break;
                case ObjectType.AudibleNull:
                    Name = "AudibleNull";
                    break;
                case ObjectType.WinAudible:
                    Name = "WinAudible";
                    break;
                case ObjectType.CoordinateInterface:
                    Name = "CoordinateInterface";
                    break;
                case ObjectType.DrawInterface:
                    Name = "DrawInterface";
                    break;
                case ObjectType.Drawable:
                    Name = "Drawable";
                    break;
                case ObjectType.DrawableMesh:
                    Name = "DrawableMesh";
                    break;
                case ObjectType.DrawableIce:
                    Name = "DrawableIce";
                    break;
                case ObjectType.Physical:
                    Name = "Physical";
                    break;
                case ObjectType.PhysicalMesh:
                    Name = "PhysicalMesh";
                    break;
                case ObjectType.SimulationInterface:
                    Name = "SimulationInterface";
                    break;
                case ObjectType.CameraModifier:
                    Name = "CameraModifier";
                    break;
                case ObjectType.Modifier:
                    Name = "Modifier";
                    break;
                case ObjectType.SingleModifier:
                    Name = "SingleModifier";
                    break;
                case ObjectType.SimpleModifier:
                    Name = "SimpleModifier";
                    break;
                case ObjectType.SimpleTMModifier:
                    Name = "SimpleTMModifier";
                    break;
                case ObjectType.RandomTMModifier:
                    Name = "RandomTMModifier";
                    break;
                case ObjectType.InterestingModifier:
                    Name = "InterestingModifier";
                    break;
                case ObjectType.DetectorModifier:
                    Name = "DetectorModifier";
                    break;
                case ObjectType.SimplePhysicalMesh:
                    Name = "SimplePhysicalMesh";
                    break;
                case ObjectType.CompoundPhysicalMesh:
                    Name = "CompoundPhysicalMesh";
                    break;
                case ObjectType.MultiModifier:
                    Name = "MultiModifier";
                    break;
                case ObjectType.SynchedObject:
                    Name = "SynchedObject";
                    break;
                case ObjectType.SoundBuffer:
                    Name = "SoundBuffer";
                    break;
                case ObjectType.AliasModifier:
                    Name = "AliasModifier";
                    break;
                case ObjectType.PickingDetector:
                    Name = "PickingDetector";
                    break;
                case ObjectType.CollisionDetector:
                    Name = "CollisionDetector";
                    break;
                case ObjectType.LogicModifier:
                    Name = "LogicModifier";
                    break;
                // ConditionalObject, ANDConditionalObject, ORConditionalObject and
                // PickedConditionalObject have no case here and reach the default branch, which
                // still names them from the enum.
                case ObjectType.ActivatorConditionalObject:
                    Name = "ActivatorConditionalObject";
                    break;
                case ObjectType.ObjectInBoxConditionalObject:
                    Name = "ObjectInBoxConditionalObject";
                    break;
                case ObjectType.SpawnModifier:
                    Name = "SpawnModifier";
                    break;
                case ObjectType.FacingConditionalObject:
                    Name = "FacingConditionalObject";
                    break;
                case ObjectType.HKPhysical:
                    // HKPhysical (0x003F) shares the label Physical with 0x001A; only the hex
                    // suffix tells the two apart in the result.
                    Name = "Physical";
                    break;
                case ObjectType.ViewFaceModifier:
                    Name = "ViewFaceModifier";
                    break;
                case ObjectType.LayerAnimation:
                    Name = "LayerAnimation";
                    break;
                case ObjectType.DrawableSpans:
                    Name = "DrawableSpans";
                    break;
                case ObjectType.TwoWayWinAudible:
                    // C# identifiers cannot begin with a digit, so the spelling 2WayWinAudible
                    // exists only as this label, not as the member name.
                    Name = "2WayWinAudible";
                    break;
                case ObjectType.DirectionalLightInfo:
                    Name = "DirectionalLightInfo";
                    break;
                case ObjectType.OmniLightInfo:
                    Name = "OmniLightInfo";
                    break;
                case ObjectType.SpotLightInfo:
                    Name = "SpotLightInfo";
                    break;
                case ObjectType.GUIClickMapCtrl:
                    Name = "GUIClickMapCtrl";
                    break;
                case ObjectType.Occluder:
                    Name = "Occluder";
                    break;
                case ObjectType.LimitedDirLightInfo:
                    Name = "LimitedDirLightInfo";
                    break;
                case ObjectType.AGModifier:
                    Name = "AGModifier";
                    break;
                case ObjectType.AGMasterMod:
                    Name = "AGMasterMod";
                    break;
                case ObjectType.CameraRegionDetector:
                    Name = "CameraRegionDetector";
                    break;
                case ObjectType.LineFollowMod:
                    Name = "LineFollowMod";
                    break;
                case ObjectType.SeekPointMod:
                    Name = "SeekPointMod";
                    break;
                case ObjectType.OneShotMod:
                    Name = "OneShotMod";
                    break;
                case ObjectType.RandomSoundMod:
                    Name = "RandomSoundMod";
                    break;
                case ObjectType.PostEffectMod:
                    Name = "PostEffectMod";
                    break;
                case ObjectType.ObjectInVolumeDetector:
                    Name = "ObjectInVolumeDetector";
                    break;
                case ObjectType.ResponderModifier:
                    Name = "ResponderModifier";
                    break;
                case ObjectType.Win32StreamingSound:
                    Name = "Win32StreamingSound";
                    break;
                case ObjectType.SoftVolumeSimple:
                    Name = "SoftVolumeSimple";
                    break;
                case ObjectType.SoftVolumeUnion:
                    Name = "SoftVolumeUnion";
                    break;
                case ObjectType.SoftVolumeIntersect:
                    Name = "SoftVolumeIntersect";
                    break;
                case ObjectType.SoftVolumeInvert:
                    Name = "SoftVolumeInvert";
                    break;
                case ObjectType.Win32LinkSound:
                    Name = "Win32LinkSound";
                    break;
                case ObjectType.LayerLinkAnimation:
                    Name = "LayerLinkAnimation";
                    break;
                case ObjectType.ArmatureMod:
                    Name = "ArmatureMod";
                    break;
                case ObjectType.ArmatureLODMod:
                    Name = "ArmatureLODMod";
                    break;
                case ObjectType.Win32StaticSound:
                    Name = "Win32StaticSound";
                    break;
                case ObjectType.GUIDialogMod:
                    Name = "GUIDialogMod";
                    break;
                case ObjectType.CameraBrain1:
                    Name = "CameraBrain1";
                    break;
                case ObjectType.CameraModifier1:
                    Name = "CameraModifier1";
                    break;
                case ObjectType.CameraBrain1_Avatar:
                    Name = "CameraBrain1_Avatar";
                    break;
                case ObjectType.CameraBrain1_Fixed:
                    Name = "CameraBrain1_Fixed";
                    break;
                case ObjectType.GUIButtonMod:
                    Name = "GUIButtonMod";
                    break;
                case ObjectType.PythonFileMod:
                    Name = "PythonFileMod";
                    break;
                case ObjectType.ExcludeRegionModifier:
                    Name = "ExcludeRegionModifier";
                    break;
                case ObjectType.VolumeSensorConditionalObject:
                    Name = "VolumeSensorConditionalObject";
                    break;
                case ObjectType.MsgForwarder:
                    Name = "MsgForwarder";
                    break;
                case ObjectType.Blower:
                    Name = "Blower";
                    break;
                case ObjectType.GUIListBoxMod:
                    Name = "GUIListBoxMod";
                    break;
                case ObjectType.GUITextBoxMod:
                    Name = "GUITextBoxMod";
                    break;
                case ObjectType.GUIEditBoxMod:
                    Name = "GUIEditBoxMod";
                    break;
                case ObjectType.DynamicTextMap:
                    Name = "DynamicTextMap";
                    break;
                case ObjectType.SittingModifier:
                    Name = "SittingModifier";
                    break;
                case ObjectType.GUIUpDownPairMod:
                    Name = "GUIUpDownPairMod";
                    break;
                case ObjectType.GUIValueCtrl:
                    Name = "GUIValueCtrl";
                    break;
                case ObjectType.GUIKnobCtrl:
                    Name = "GUIKnobCtrl";
                    break;
                case ObjectType.AvLadderMod:
                    Name = "AvLadderMod";
                    break;
                case ObjectType.CameraBrain1_FirstPerson:
                    Name = "CameraBrain1_FirstPerson";
                    break;
                case ObjectType.ClothingItem:
                    Name = "ClothingItem";
                    break;
                case ObjectType.ClothingOutfit:
                    Name = "ClothingOutfit";
                    break;
                case ObjectType.ClothingBase:
                    Name = "ClothingBase";
                    break;
                case ObjectType.GUIDragBarCtrl:
                    Name = "GUIDragBarCtrl";
                    break;
                case ObjectType.GUICheckBoxCtrl:
                    Name = "GUICheckBoxCtrl";
                    break;
                case ObjectType.GUIRadioGroupCtrl:
                    Name = "GUIRadioGroupCtrl";
                    break;
                case ObjectType.GUIDynDisplyCrtl:
                    Name = "GUIDynDisplyCrtl";
                    break;
                case ObjectType.RailCameraMod:
                    Name = "RailCameraMod";
                    break;
                case ObjectType.MultiStageBehMod:
                    Name = "MultiStageBehMod";
                    break;
                case ObjectType.CameraBrain1_Circle:
                    Name = "CameraBrain1_Circle";
                    break;
                case ObjectType.AnimEventModifier:
                    Name = "AnimEventModifier";
                    break;
                case ObjectType.AutoProfile:
                    Name = "AutoProfile";
                    break;
                case ObjectType.GUISkin:
                    Name = "GUISkin";
                    break;
                case ObjectType.AVIWriter:
                    Name = "AVIWriter";
                    break;
                case ObjectType.ParticleCollisionEffect:
                    // This label is spelled differently from the member name
                    // ParticleCollisionEffect, so the two strings are not interchangeable.
                    Name = "ParticleColisionEffect";
                    break;
                case ObjectType.ParticleCollisionEffectDie:
                    Name = "ParticleCollisionEffectDie";
                    break;
                case ObjectType.ParticleCollisionEffectBounce:
                    Name = "ParticleCollisionEffectBounce";
                    break;
                case ObjectType.InterfaceInfoModifier:
                    Name = "InterfaceInfoModifier";
                    break;
                case ObjectType.SharedMesh:
                    Name = "SharedMesh";
                    break;
                case ObjectType.ArmatureEffectsMgr:
                    Name = "ArmatureEffectsMgr";
                    break;
                case ObjectType.VehicleModifier:
                    Name = "VehicleModifier";
                    break;
                case ObjectType.ParticleLocalWind:
                    Name = "ParticleLocalWind";
                    break;
                case ObjectType.ParticleUniformWind:
                    Name = "ParticleUniformWind";
                    break;
                case ObjectType.InstanceDrawInterface:
                    Name = "InstanceDrawInterface";
                    break;
                case ObjectType.ShadowCaster:
                    Name = "ShadowCaster";
                    break;
                case ObjectType.PointShadowMaster:
                    Name = "PointShadowMaster";
                    break;
                case ObjectType.DirectShadowMaster:
                    Name = "DirectShadowMaster";
                    break;
                case ObjectType.SubWorld:
                    Name = "SubWorld";
                    break;
                case ObjectType.ArmatureEffectFootSound:
                    Name = "ArmatureEffectFootSound";
                    break;
                case ObjectType.EAXListenerMod:
                    Name = "EAXListenerMod";
                    break;
                case ObjectType.ObjectInVolumeAndFacingDetector:
                    Name = "ObjectInVolumeAndFacingDetector";
                    break;
                case ObjectType.DynaFootMgr:
                    Name = "DynaFootMgr";
                    break;
                case ObjectType.DynaRippleMgr:
                    Name = "DynaRippleMgr";
                    break;
                case ObjectType.DynaBulletMgr:
                    Name = "DynaBulletMgr";
                    break;
                case ObjectType.PrintShape:
                    Name = "PrintShape";
                    break;
                case ObjectType.DynaPuddleMgr:
                    Name = "DynaPuddleMgr";
                    break;
                case ObjectType.GUIMultiLineEditCtrl:
                    Name = "GUIMultiLineEditCtrl";
                    break;
                case ObjectType.LayerSDLAnimation:
                    Name = "LayerSDLAnimation";
                    break;
                case ObjectType.ATCAnim:
                    Name = "ATCAnim";
                    break;
                case ObjectType.AgeGlobalAnim:
                    Name = "AgeGlobalAnim";
                    break;
                case ObjectType.SubWorldRegionDetector:
                    Name = "SubWorldRegionDetector";
                    break;
                case ObjectType.NPCSpawnMod:
                    Name = "NPCSpawnMod";
                    break;
                case ObjectType.ActivePrintShape:
                    Name = "ActivePrintShape";
                    break;
                case ObjectType.WaveSet7:
                    Name = "WaveSet7";
                    break;
                case ObjectType.PanicLinkRegion:
                    Name = "PanicLinkRegion";
                    break;
                case ObjectType.FilterCoordInterface:
                    Name = "FilterCoordInterface";
                    break;
                case ObjectType.Stereizer:
                    Name = "Stereizer";
                    break;
                case ObjectType.DynamicEnvMap:
                    Name = "DynamicEnvMap";
                    break;
                case ObjectType.MorphSequence:
                    Name = "MorphSequence";
                    break;
                case ObjectType.EmoteAnim:
                    Name = "EmoteAnim";
                    break;
                case ObjectType.DynaRippleVSMgr:
                    Name = "DynaRippleVSMgr";
                    break;
                case ObjectType.GUIProgressCtrl:
                    Name = "GUIProgressCtrl";
                    break;
                case ObjectType.MaintainersMarkerModifier:
                    Name = "MaintainersMarkerModifier";
                    break;
                case ObjectType.MorphDataSet:
                    Name = "MorphDataSet";
                    break;
                case ObjectType.VisRegion:
                    Name = "VisRegion";
                    break;
                case ObjectType.GUIPopUpMenu:
                    Name = "GUIPopUpMenu";
                    break;
                case ObjectType.RelevanceRegion:
                    Name = "RelevanceRegion";
                    break;
                case ObjectType.ImageLibMod:
                    Name = "ImageLibMod";
                    break;
                case ObjectType.ParticleFlockEffect:
                    Name = "ParticleFlockEffect";
                    break;
                case ObjectType.PhysicalSndGroup:
                    Name = "PhysicalSndGroup";
                    break;
                case ObjectType.DynaTorpedoMgr:
                    Name = "DynaTorpedoMgr";
                    break;
                case ObjectType.DynaTorpedoVSMgr:
                    Name = "DynaTorpedoVSMgr";
                    break;
                case ObjectType.ClusterGroup:
                    Name = "ClusterGroup";
                    break;
                case ObjectType.GameMarkerModifier:
                    Name = "GameMarkerModifier";
                    break;
                case ObjectType.LODMipMap:
                    Name = "LODMipMap";
                    break;
                case ObjectType.SwimRegion:
                    Name = "SwimRegion";
                    break;
                case ObjectType.FadeOpacityMod:
                    Name = "FadeOpacityMod";
                    break;
                case ObjectType.DistOpacityMod:
                    Name = "DistOpacityMod";
                    break;
                case ObjectType.SwimRegionInterface:
                    Name = "SwimRegionInterface";
                    break;
                case ObjectType.SwimCircularCurrentRegion:
                    Name = "SwimCircularCurrentRegion";
                    break;
                case ObjectType.ParticleFollowSystemEffect:
                    Name = "ParticleFollowSystemEffect";
                    break;
                case ObjectType.SwimStraightCurrentRegion:
                    Name = "SwimStraightCurrentRegion";
                    break;
                default:
                    // Members with no case of their own, such as ObjInterface (0x0010) or Font
                    // (0x011C), take their enum member name, and codes with no member get an empty
                    // name. Enum.IsDefined accepts the ushort directly because it is the enum's
                    // underlying type.
                    Name = Enum.IsDefined(typeof(ObjectType), Type) ? ((ObjectType)Type).ToString() : "";
                    break;
            }
            // The suffix is always appended as four uppercase hex digits: 0x0056 becomes
            // OmniLightInfo[0x0056], 0x0010 becomes ObjInterface[0x0010], and the undefined 0x003A
            // becomes [0x003A].
            Name += "[0x" + Type.ToString("X4") + "]";

            return Name;
        }

        public enum PageType : ushort
        {
            /// <summary>
            /// Values come straight from the descriptor's ushort; a value with no member here is
            /// kept as a plain number.
            /// </summary>
            Default = 0x00,
            Global = 0x04,
            BuiltIn = 0x08,
            /// <summary>
            /// Shares 0x08 with BuiltIn, so a page type of 8 matches both members, and ToString on
            /// it may return either name.
            /// </summary>
            Texture = 0x08,
            Type5 = 0x10
        }
    }
}

namespace Solririo.PRPExplorer.PRPClasses
{
    /// <summary>
    /// Adds no fields or parsing of its own: its Parse and Create overrides only call the base
    /// versions, so it reads, writes and sizes itself exactly as UruObject does.
    /// </summary>
    public class hsKeyedObject : UruPrpUtils.UruObject
    {
        /// <summary>
        /// Leaves ObjectData null, like the base default constructor, so Size and WriteOut need
        /// data assigned first.
        /// </summary>
        public hsKeyedObject()
        
        {
        }
        
        /// <summary>
        /// Reads the whole record through the base constructor, which uses the index entry's size
        /// to split the header from the raw data.
        /// </summary>
        public hsKeyedObject(IndexEntry idx, BinaryReader reader) : base(idx,reader) 
        {
        }


        protected override BinaryReader Parse()
        {
            // Returns the base reader unchanged, positioned at the start of the raw data and
            // decoding strings as ASCII.
            BinaryReader r = base.Parse();
            return r;
        }

        public override void Create(BinaryWriter writer)
        {
            // The base Create writes nothing, so this override writes nothing either.
            base.Create(writer);
        }

    }
}
