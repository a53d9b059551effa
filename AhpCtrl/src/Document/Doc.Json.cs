/*
 * Turns the AHP graph and its comparison matrices into two JSON strings, and can write them to
 * files. SaveJson copies the graph's shapes and connections into an AhpModel. It then collects
 * matrix data either per expert from m_Experts (group decision) or from the single m_matrixs set,
 * building fuzzy or non-fuzzy containers according to isFuzzy. SaveJsonToFile calls SaveJson and
 * writes each string to its own file.
 */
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

            // varName is set once here and never reset inside the loop, so a shape whose tag
            // matches none of the three values takes the name chosen for the shape before it, or
            // this initial value if it is the first shape.
            varName = "<text 61674>";
            for (i = 0; i < graph.Shapes.Count; i++)
            {
                // Tag must be a string: any other type makes the cast throw, and a null Tag makes
                // ToLower throw.
                shapeType = ((string)graph.Shapes[i].Tag).ToLower();
                if (shapeType == "<text 1332>")
                    varName = "<text 61674>";
                if (shapeType == "<text 1342>")
                    varName = "<text 61684>";
                if (shapeType == "<text 1352>")
                    varName = "<text 61700>";
                model.AddElement(graph.Shapes[i].ID, varName);
            }
            for (i = 0; i < graph.Connections.Count; i++)
            {
                // Each connector is resolved to the ID of the shape that owns it, which is the
                // same ID passed to AddElement above, so edges refer to elements in the model.
                fromId = graph.Connections[i].From.BelongsTo.ID;
                toId = graph.Connections[i].To.BelongsTo.ID;
                model.AddConnection(fromId, toId);
            }

            // Only the fuzzy pair or the non-fuzzy pair is ever created below, so the other pair
            // stays null for the whole call.
            dataFuzzy = null;
            dataNoFuzzy = null;
            fuzzyExpert = null;
            noFuzzyExpert = null;

            if (m_IsGroupDecision)
            {
                // The data container is sized to the number of experts, and each expert is added
                // to it in list order.
                if (isFuzzy) dataFuzzy = new AhpDataFuzzy(m_Experts.Count); else dataNoFuzzy = new AhpDataNoFuzzy(m_Experts.Count);
                for (i = 0; i < m_Experts.Count; i++)
                {
                    // A null expert, or an expert without matrices, stops the save with an
                    // exception, so no partial data is returned.
                    if (m_Experts[i] == null)
                        throw new Exception("ahp expertList has null Element!");

                    expert = (Expert)m_Experts[i];
                    if (expert.Matrixs == null)
                        throw new Exception("ahp expertList has null Element!");

                    if (isFuzzy)
                    {
                        // Each expert gets a new object sized to its own matrix count, and that
                        // object is replaced on every pass of the loop.
                        fuzzyExpert = new FuzzyExpert(expert.IDNum, expert.Matrixs.MatrixsCount);
                    }
                    else
                    {
                        noFuzzyExpert = new NoFuzzyExpert(expert.IDNum, expert.Matrixs.MatrixsCount);
                    }

                    // Values are added in Matrixs order, and the position of each value is all
                    // that links it to its comparison.
                    for (j = 0; j < expert.Matrixs.MatrixsCount; j++)
                    {
                        if (isFuzzy)
                        {
                            fuzzyExpert.AddMatrix(expert.Matrixs[j].GetMatrixDataFuzzy());
                        }
                        else
                        {
                            noFuzzyExpert.AddValue(expert.Matrixs[j].GetMatrixDataNoFuzzy());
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
                // One expert with ID -1 carries every value of m_matrixs.
                if (isFuzzy) dataFuzzy = new AhpDataFuzzy(1); else dataNoFuzzy = new AhpDataNoFuzzy(1);

                // The non-group path needs a matrix set, so a null m_matrixs stops the save with
                // an exception.
                if (m_matrixs == null)
                    throw new Exception("ahp expertList has null Element!");

                for (i = 0; i < m_matrixs.MatrixsCount; i++)
                {
                    if (isFuzzy)
                    {
                        // The expert is created on the first matrix, so if m_matrixs holds no
                        // matrices the expert stays null and null is passed to AddExpert.
                        if (fuzzyExpert == null)
                            fuzzyExpert = new FuzzyExpert(-1L, m_matrixs.MatrixsCount);
                        fuzzyExpert.AddMatrix(m_matrixs[i].GetMatrixDataFuzzy());
                    }
                    else
                    {
                        if (noFuzzyExpert == null)
                            noFuzzyExpert = new NoFuzzyExpert(-1L, m_matrixs.MatrixsCount);
                        noFuzzyExpert.AddValue(m_matrixs[i].GetMatrixDataNoFuzzy());
                    }
                }

                if (isFuzzy)
                    dataFuzzy.AddExpert(fuzzyExpert);
                else
                    dataNoFuzzy.AddExpert(noFuzzyExpert);
            }

            // The try covers only JSON generation. A failure there is rethrown as a new exception
            // whose message is the original stack trace followed by "Document SaveJson".
            try
            {
                modleString = model.GetJsonString();

                if (isFuzzy)
                    dataString = dataFuzzy.GetJson();
                else
                    dataString = dataNoFuzzy.GetJson();
            }
            catch (Exception e2)
            {
                throw new Exception(e2.StackTrace + "Document SaveJson");

            }

        }


        /// <summary>
        /// Both strings are built before any file is opened, so an exception in SaveJson leaves
        /// both files untouched. Each StreamWriter then overwrites its file and WriteLine adds a
        /// trailing newline.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveJsonToFile(GraphControl graph, bool isFuzzy, string modelFileName, string dataFileName)
        {
           string modelStr;
           string datastr;
           System.IO.StreamWriter jsonModelFile;


           SaveJson(graph,isFuzzy , out modelStr,out datastr);
 
            jsonModelFile = new System.IO.StreamWriter(modelFileName);
            jsonModelFile.WriteLine(modelStr);
            jsonModelFile.Close();

            jsonModelFile = new System.IO.StreamWriter(dataFileName);
            jsonModelFile.WriteLine(datastr);
            jsonModelFile.Close();

        }


    }


}
