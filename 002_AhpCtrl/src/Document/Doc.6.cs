using System;
using Netron.GraphLib.UI;
using Netron.GraphLib;
using AhpCtrl;
using AhpCtrl.Document.json;
using System.Runtime.CompilerServices;
using Common;

namespace AhpCtrl.Document
{
    public partial class Doc
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveJson(GraphControl graph, bool isFuzzy, out string modleString, out string dataString)
        {
            int i, j;
            AhpModel model = new AhpModel(graph.Shapes.Count, graph.Connections.Count);
            string varName;
            string shapeType;
            long fromId, toId;
            AhpDataFuzzy dataFuzzy;
            AhpDataNoFuzzy dataNoFuzzy;
            FuzzyExpert fuzzyExpert;
            NoFuzzyExpert noFuzzyExpert;
            Expert expert;

            // varName is set only here and when a tag matches, so a shape whose tag matches none
            // of the three keeps the previous shape's name. A Tag that is null or not a string
            // throws before any node is added.
            varName = "<text 61674>";
            for (i = 0; i < graph.Shapes.Count; i++)
            {
                shapeType = ((string)graph.Shapes[i].Tag).ToLower();
                if (shapeType == "<text 1332>")
                    varName = "<text 61674>";
                if (shapeType == "<text 1342>")
                    varName = "<text 61684>";
                if (shapeType == "<text 1352>")
                    varName = "<text 61700>";
                model.AddNode(graph.Shapes[i].ID, varName);
            }
            for (i = 0; i < graph.Connections.Count; i++)
            {
                // Links use the IDs of the shapes that own the connectors, matching the IDs given
                // to AddNode.
                fromId = graph.Connections[i].From.BelongsTo.ID;
                toId = graph.Connections[i].To.BelongsTo.ID;
                model.AddLink(fromId, toId);
            }

            dataFuzzy = null;
            dataNoFuzzy = null;
            fuzzyExpert = null;
            noFuzzyExpert = null;

            if (IdReJSC7ds)
            {
                // Only one of dataFuzzy and dataNoFuzzy is created; the other stays null, so every
                // later branch must test isFuzzy the same way.
                if (isFuzzy) dataFuzzy = new AhpDataFuzzy(pb7e1TmqQS.Count); else dataNoFuzzy = new AhpDataNoFuzzy(pb7e1TmqQS.Count);
                for (i = 0; i < pb7e1TmqQS.Count; i++)
                {
                    if (pb7e1TmqQS[i] == null)
                        throw new Exception("ahp expertList has null Element!");

                    expert = (Expert)pb7e1TmqQS[i];
                    if (expert.Jm_whole == null)
                        throw new Exception("ahp expertList has null Element!");

                    if (isFuzzy)
                    {
                        fuzzyExpert = new FuzzyExpert(expert.ID, expert.Jm_whole.Count);
                    }
                    else
                    {
                        noFuzzyExpert = new NoFuzzyExpert(expert.ID, expert.Jm_whole.Count);
                    }

                    // Values are added in Jm_whole order, and the position of each value is all
                    // that links it to its comparison.
                    for (j = 0; j < expert.Jm_whole.Count; j++)
                    {
                        if (isFuzzy)
                        {
                            fuzzyExpert.AddValue(expert.Jm_whole.Give(j).FuzzyValue);
                        }
                        else
                        {
                            noFuzzyExpert.AddValue(expert.Jm_whole.Give(j).AhpValue);
                        }
                    }

                    if (isFuzzy)
                        dataFuzzy.AddExpert(fuzzyExpert);
                    else
                        dataNoFuzzy.AddExpert(noFuzzyExpert);
                }
            }
            else
            {
                // One expert with ID -1 carries every value of wBUeRw4fD0.
                if (isFuzzy) dataFuzzy = new AhpDataFuzzy(1); else dataNoFuzzy = new AhpDataNoFuzzy(1);

                if (wBUeRw4fD0 == null)
                    throw new Exception("ahp expertList has null Element!");

                for (i = 0; i < wBUeRw4fD0.Count; i++)
                {
                    if (isFuzzy)
                    {
                        if (fuzzyExpert == null)
                            fuzzyExpert = new FuzzyExpert(-1L, wBUeRw4fD0.Count);
                        fuzzyExpert.AddValue(wBUeRw4fD0.Give(i).FuzzyValue);
                    }
                    else
                    {
                        if (noFuzzyExpert == null)
                            noFuzzyExpert = new NoFuzzyExpert(-1L, wBUeRw4fD0.Count);
                        noFuzzyExpert.AddValue(wBUeRw4fD0.Give(i).AhpValue);
                    }
                }

                if (isFuzzy)
                    dataFuzzy.AddExpert(fuzzyExpert);
                else
                    dataNoFuzzy.AddExpert(noFuzzyExpert);
            }

            try
            {
                modleString = (string)model.GetJson();

                if (isFuzzy)
                    dataString = (string)dataFuzzy.GetJson();
                else
                    dataString = (string)dataNoFuzzy.GetJson();
            }
            catch (Exception e2)
            {
                // The message is the inner stack trace followed by the method tag. The original
                // exception is not attached, so its type and message are lost.
                throw new Exception(e2.StackTrace + "Document SaveJson");

            }

        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveJsonToFile(GraphControl graph, bool isFuzzy, string modelFileName, string dataFileName)
        {
           string modelStr;
           string datastr;
           System.IO.StreamWriter jsonModelFile;


           // Both texts are built before any file is opened, so a failure in SaveJson leaves both
           // files untouched.
           SaveJson(graph,isFuzzy , out modelStr,out datastr);
 
            // StreamWriter replaces an existing file, and WriteLine adds a line break after the
            // JSON.
            jsonModelFile = new System.IO.StreamWriter(modelFileName);
            jsonModelFile.WriteLine(modelStr);
            jsonModelFile.Close();

            jsonModelFile = new System.IO.StreamWriter(dataFileName);
            jsonModelFile.WriteLine(datastr);
            jsonModelFile.Close();

        }


    }


}
