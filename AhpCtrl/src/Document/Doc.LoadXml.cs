/*
 * Loads a diagram model from an XML file into a GraphControl and into the document's own fields.
 * LoadPath first clears the control and resets the document state. It then checks the version and
 * reads the optional password hash and flags. Next it adds one shape per graph object and joins
 * them by shape index. Finally it loads either a single set of judgement matrices or a list of
 * experts. ReadGraphElementText and ReadNodeAttribute are the lookups used throughout; a missing
 * element or attribute makes them throw, and local try/catch blocks turn that into defaults for
 * optional values.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using Netron.GraphLib;
using Netron.GraphLib.UI;

namespace AhpCtrl.Document
{
  public partial class Doc
  {
    /// <summary>
    /// 装载模型
    /// </summary>
    /// <param name="xmlpath"> xml文件路径 </param>
    /// <param name="graphctrl"> 模型 </param>
    /// <param name="isResolvePath"> 是否同时读取模板及原始文档的路径 </param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void LoadPath(string xmlpath, GraphControl graphctrl, bool isResolvePath = false)
    {
      //初始化
      XmlDocument xmldoc = new XmlDocument(); //xml序列化对象
      // With no resolver, external resources the file refers to, such as a DTD, are not fetched
      // during Load.
      xmldoc.XmlResolver = null;
      xmldoc.Load(xmlpath);
      // The clearing and resets happen before the try block, so a load that fails later still
      // leaves an emptied control and reset fields.
      graphctrl.NewDiagram(false);
      m_bDirty = false;
      m_FilePathname = xmlpath;
      m_Encrypted = false;
      m_elasticMatrixs = null;
      m_matrixs = null;
      if (m_Experts != null)
      {
        m_Experts.Clear(); //清空实参
      }
      if (m_OpinionsList != null)
      {
        m_OpinionsList.Clear();
      }
      m_CurrentExpertIndex = -1;
      m_ContainChildDocument = false;
      m_TemplatePath = "";

      try
      {
        string version = ReadGraphElementText(xmldoc, "version");
        // Only these two exact version strings are accepted; any other text ends the load through
        // the outer catch.
        if (!version.Equals("7.2.5") && !version.Equals("10.0.0"))
        {
          throw new Exception("文档类型不匹配。模型类型应为[决策模型]或[结构模型]。支持的高版本为[10.0.0]。");
        }

        // HashValue is optional: when it is absent the lookup throws, m_Pwd becomes null and
        // m_Encrypted keeps the false set above.
        try
        {
          m_Pwd = ReadGraphElementText(xmldoc, "HashValue");
          m_Encrypted = true;
        }
        catch (Exception)
        {
          m_Pwd = null;
        }
        // These three elements are required; Convert.ToBoolean accepts "True" or "False" in any
        // letter case and throws on other text.
        m_ContainChildDocument = Convert.ToBoolean(ReadGraphElementText(xmldoc, "ContainChildDocument"));
        m_TemplatePath = ReadGraphElementText(xmldoc, "TemplatePath");
        m_ContainTemplateDocument = Convert.ToBoolean(ReadGraphElementText(xmldoc, "ContainTemplateDocument"));
        try
        {
          m_CreateDecisionScheme = Convert.ToBoolean(ReadGraphElementText(xmldoc, "CreateDecisionScheme"));
        }
        catch (Exception)
        {
          m_CreateDecisionScheme = false;
        }

        //图形对象
        XmlNode objectList = xmldoc["graph"]["graphobjectlist"];
        // The count comes from the CurrentModelRule attribute of the list element, not from the
        // number of child nodes, and that many children are read in order from the first.
        int objectCount = Convert.ToInt32(ReadNodeAttribute(objectList, "CurrentModelRule"));
        PointF point = new PointF(0f, 0f);
        for (int i = 0; i < objectCount; i++)
        {
          XmlNode node = objectList.ChildNodes[i];
          point.X = Convert.ToSingle(ReadNodeAttribute(node, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(1210)));
          point.Y = Convert.ToSingle(ReadNodeAttribute(node, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(1232)));
          float width = Convert.ToSingle(ReadNodeAttribute(node, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(1254)));
          float height = Convert.ToSingle(ReadNodeAttribute(node, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(1268)));
          string text = ReadNodeAttribute(node, "text");
          string additionalTitle;
          try
          {
            additionalTitle = ReadNodeAttribute(node, "additionaltitle");
          }
          catch (Exception)
          {
            additionalTitle = "";
          }
          string type = ReadNodeAttribute(node, "type");
          // The fontbold attribute is parsed as a long and stored as the shape's tag.
          long tag = Convert.ToInt64(ReadNodeAttribute(node, "fontbold"));

          Shape shape;
          // The type attribute picks the basic shape, its default template and its colors; for
          // example "pentagon" is drawn as a Diamond with color2 and color5, while "diamond" gets
          // only a back color. Any other type skips the node and adds no shape.
          switch (type)
          {
            case "ellipse":
              shape = graphctrl.AddBasicShape(BasicShapeType.Ellipse, DefaultEllipseShape(), point);
              SetShapeBackColor(shape, color0);
              SetShapeForeColor(shape, color3);
              break;
            case "hexagon":
              shape = graphctrl.AddBasicShape(BasicShapeType.Rectangle, DefaultHexagonShape(), point);
              SetShapeBackColor(shape, color1);
              SetShapeForeColor(shape, color4);
              break;
            case "pentagon":
              shape = graphctrl.AddBasicShape(BasicShapeType.Diamond, DefaultPentagonShape(), point);
              SetShapeBackColor(shape, color2);
              SetShapeForeColor(shape, color5);
              break;
            case "diamond":
              shape = graphctrl.AddBasicShape(BasicShapeType.Diamond, DefaultDiamondShape(), point);
              SetShapeBackColor(shape, color6);
              break;
            default:
              continue;
          }
          SetShapeFont(shape, m_FontText);
          SetShapeName(shape, text);
          SetShapeTooltipText(shape, additionalTitle);
          SetShapeWidth(shape, width);
          SetShapeHeight(shape, height);
          SetShapeTag(shape, tag);
          SetShapeType(shape, type);
        }

        //连接线
        XmlNode connectionList = xmldoc["graph"][OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(1382)];
        int connectionCount = Convert.ToInt32(ReadNodeAttribute(connectionList, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(1408)));
        for (int i = 0; i < connectionCount; i++)
        {
          XmlNode node = connectionList.ChildNodes[i];
          int fromIndex = Convert.ToInt32(ReadNodeAttribute(node, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(1444)));
          string fromConnector = ReadNodeAttribute(node, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(1494));
          int toIndex = Convert.ToInt32(ReadNodeAttribute(node, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(1514)));
          string toConnector = ReadNodeAttribute(node, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(1560));
          // fromIndex and toIndex index graphctrl.Shapes as filled by the loop above, and the
          // connector names pick connectors on those shapes, so shapes must be loaded before
          // connections.
          Connection connection = graphctrl.AddConnection(
            graphctrl.Shapes[fromIndex].Connectors[fromConnector],
            graphctrl.Shapes[toIndex].Connectors[toConnector],
            false);
          connection.LineEnd = ConnectionEnd.LeftFilledArrow;
        }
        // Invalidate marks the control for repainting and Refresh forces the repaint now, so the
        // loaded diagram shows at once.
        graphctrl.Invalidate();
        graphctrl.Refresh();

        // These three paths are read only when the caller asks for them, and they are required in
        // that case.
        if (isResolvePath)
        {
          m_TemplateFullPath = ReadGraphElementText(xmldoc, "TemplateFullpath");
          m_OriginalDocumentFullPath = ReadGraphElementText(xmldoc, "originaldocumentfullPath");
          m_TemplateDocumentFullPath = ReadGraphElementText(xmldoc, "templatedocumentfullpath");
        }

        //判断矩阵或专家数据
        m_IsGroupDecision = Convert.ToBoolean(ReadGraphElementText(xmldoc, "judgementmatrixs"));
        if (!m_IsGroupDecision)
        {
          bool ar = Convert.ToBoolean(ReadGraphElementText(xmldoc, "judgementmatrixenabled"));
          if (ar)
          {
            m_matrixs = new JudgementMatrixs();
            m_matrixs.ReadXml(xmldoc);
          }
          else
          {
            m_matrixs = null;
          }
        }
        else
        {
          XmlNode expertList = xmldoc["graph"][OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(10162)];
          int expertCount = Convert.ToInt32(ReadNodeAttribute(expertList, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(60526)));
          // For example, with m_MaxExpertNumber 5 and a file declaring 8 experts, the user is
          // warned and only the first 5 expert nodes are read.
          if (expertCount > m_MaxExpertNumber)
          {
            string text10 = string.Concat(new string[]
            {
              "\n\n预设的候选数量为[",
              m_MaxExpertNumber.ToString(),
              "], 模型设定的数量为: [",
              expertCount.ToString(),
              "].\n请修改模型或者修改用户选择设定值。"
            });
            MessageBox.Show(text10, "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            expertCount = m_MaxExpertNumber;
          }
          m_Experts.Clear();
          for (int i = 0; i < expertCount; i++)
          {
            Expert expert = new Expert();
            expert.ReadXml(expertList.ChildNodes[i]);
            m_Experts.Add(expert);
          }
          m_matrixs = null;
        }
      }
      catch (Exception ex)
      {
        // The original message is kept, but the original exception type and inner exception are
        // not passed on.
        throw new Exception(ex.Message + "\n\t包含部分数据为损失数据。\n\t\t请确认数据来源方式，比如：\n\t\t\t是否在本地装载原始数据源文件。\n\t\t\t或者装载模型时，选择了选项：[忽略装载不存在的文件]。");
      }
    }

    /// <summary>
    /// Throws NullReferenceException when graph or the named child element is absent; callers rely
    /// on this to detect optional elements.
    /// </summary>
    private static string ReadGraphElementText(XmlDocument xmldoc, string name)
    {
      return xmldoc["graph"][name].InnerText;
    }

    /// <summary>
    /// Throws NullReferenceException when the node has no attribute with this name.
    /// </summary>
    private static string ReadNodeAttribute(XmlNode node, string name)
    {
      return node.Attributes[name].Value;
    }
  }
}
