/// <summary>
/// Groups shared constants: a data-update kind enum and the tag and layer name strings, which must
/// match the names set in the Unity project because Unity compares tags and layers by string.
/// </summary>
public class Global
{
	public enum DataUpdate
	{
		/// <summary>
		/// Because none is 0, the later members take the values All=1, Add=2, Modify=3, Delete=4.
		/// </summary>
		none = 0,
        //初始化列表
        All,
        //增加列表
        Add,
        //修改列表
        Modify,
        //删除列表
        Delete
	}

	public struct Tags
	{
		public const string Map = "Map";
        public const string Layer = "Layer";
        public const string Tile = "Tile";
        public const string Overlay = "Overlay"; 
        public const string UICamera2D = "UICamera2D";
        public const string UICamera3D = "UICamera3D";
        public const string LoginCamera = "LoginCamera";
	}

	public struct LayerType
	{
        public const string Default = "Default";
        public const string TransparentFX = "TransparentFX";
        /// <summary>
        /// This layer name contains a space, so the string differs from the identifier.
        /// </summary>
        public const string Ignore_Raycast = "Ignore Raycast";
        public const string Water = "Water";
        public const string Road = "Road";
        public const string Target = "Target";
        public const string UI = "UI";
	}
}
