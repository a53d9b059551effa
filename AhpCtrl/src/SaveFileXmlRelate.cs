namespace AhpCtrl
{
	/// <summary>
	/// 有关考虑到语言的文件保存和打开的Xml文件信息。
	/// </summary>
	public class SaveFileXmlRelate
	{
		/// <summary>
		/// 构造函数，在这里，本该放在静态方法里，但是由于代码在非.net framework下运行，单有些方法由于本构架有问题，因此导致不能编译，
		/// 因此：放在构造初始化方法内。
		/// </summary>
		static SaveFileXmlRelate()
		{
			// Not localized. Set before first field access, but the public fields stay writable by
			// any caller.
			FileHead = "<eme><type>DecisionTree</type><version/><author/><editDate/><backColorR/><backColorG/><backColorB/>" +
				"<nodeColorR/><nodeColorG/><nodeColorB/><lineColorR/><lineColorG/><lineColorB/><fontColorR/><fontColorG/>" +
				"<fontColorB/><fontName/><fontSize/><JudgementMatrixs/></eme>";
			FCEFactorFileHead = "<FCEFactor/>";
		}

		/// <summary>
		/// 文件头。
		/// </summary>
		public static string FileHead;

		/// <summary>
		/// 幂集因子的文件头。
		/// </summary>
		public static string FCEFactorFileHead;

		/// <summary>
		/// The element under which GetModelXml writes the model.
		/// </summary>
		public static string root = "eme";

		/// <summary>
		/// The names of the FCE factor file (FCEFactor.Save): the root, the factor list, the layer
		/// weights, the model picture and the attributes of an entry.
		/// </summary>
		public static string FCEFactorFileRoot = "FCEFactor";
		public static string FCEFactorFileChild1 = "Factors";
		public static string FCEFactorFileChild2 = "Factor";
		public static string MidAHPResultFileChild1 = "MidAHPResults";
		public static string MidAHPResultFileChild2 = "Layer";
		public static string MidAHPResultFileChild3 = "Weight";
		public static string FCEFactorPicChild1 = "ModelPic";
		public static string FCEFactorPicChildOne1 = "Length";
		public static string FCEFactorPicChildOne2 = "Data";
		public static string Count = "Count";
		public static string ID = "ID";
		public static string Text = "Text";
		public static string Value = "Value";

		public static void SaveXmlDocumentToFile(System.Xml.XmlDocument xmlDoc, string filepathname)
		{
			xmlDoc.Save(filepathname);
		}
	}
}
