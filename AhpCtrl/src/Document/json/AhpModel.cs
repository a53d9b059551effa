/*
 * Keeps a model of elements (an ID and a type string) and directed connections (a from ID and a to
 * ID), and moves it to and from JSON text with Newtonsoft.Json. AhpModel holds both in private
 * lists. The public array properties copy those lists out and replace them on set, and
 * Newtonsoft.Json writes and reads public properties, not the private fields. Write saves the
 * whole model to a file and Read builds a new one from a file. FuzzyRelative pairs two IDs with a
 * FuzzyValue, but AhpModel does not hold any.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace AhpCtrl.Document.json
{
    public class AhpModel//(模型文件)
    {
        private List<Element> ElementList;
        private List<Connection> ConnectionList;
        /// <summary>
        /// The two counts only set the starting capacity of the lists; both lists start empty.
        /// </summary>
        public AhpModel(int element_num, int conn_num)
        { 
            ConnectionList = new List<Connection>(conn_num);
            ElementList = new List<Element>(element_num);
        }

        public Element[] Elements
        {
            // ToArray gives a new array each time, so replacing a slot in it leaves the list
            // alone, but the Element objects in it are the same ones the model holds.
            get { return ElementList.ToArray(); }
            // Swaps in a new list copied from the given array, so later changes to that array do
            // not reach the model.
            set { ElementList = new List<Element>(value); }
        }

        public Connection[] Connections
        {
            get { return ConnectionList.ToArray(); }
            set { ConnectionList = new List<Connection>(value); }
        }
        //element
        public void AddElement(long id, string type)
        {
            Element e = new Element(id, type);
            ElementList.Add(e);
        }

        /// <summary>
        /// An index outside 0..Count-1 throws ArgumentOutOfRangeException.
        /// </summary>
        public void RemoveElementByIndex(int index)
        {
            ElementList.RemoveAt(index);
        }

        public void RemoveElementByID(long id)
        {
            // Linear search. If no ID matches, i ends equal to Count and nothing is removed. With
            // duplicate IDs, only the first match goes.
            int i = 0;
            for (; i < ElementList.Count; i++)
            {
                if (ElementList[i].ID == id)
                {
                    break;
                }
            }
            if (i < ElementList.Count)
            {
                ElementList.RemoveAt(i);
            }
        }



        public void AddConnection(long from, long to)
        {
            Connection c = new Connection(from, to);
            ConnectionList.Add(c);
        }

        public void RemoveConnectionByIndex(int index)
        {
            ConnectionList.RemoveAt(index);
        }

        public void RemoveConnectionByFromTo(long from, long to)
        {
            // Both ends must match, so direction counts: removing (1, 2) leaves a connection (2,
            // 1) in place. Only the first match is removed.
            int i = 0;
            for (; i < ConnectionList.Count; i++)
            {
                if (ConnectionList[i].From == from)
                {
                    if (ConnectionList[i].To == to)
                    {
                        break;
                    }
                }
            }
            if (i < ConnectionList.Count)
            {
                RemoveConnectionByIndex(i);
            }
        }

        public string GetJsonString()
        {
            // The output takes the form
            // {"Elements":[{"ID":1,"Type":"a"}],"Connections":[{"From":1,"To":2}]}.
            string jsonstr = Newtonsoft.Json.JsonConvert.SerializeObject(this);
            return jsonstr;
        }

        public void Write(string filepathname)
        {
            string AhpdocJasonModel = Newtonsoft.Json.JsonConvert.SerializeObject(this);
            // CreateText overwrites an existing file at this path.
            StreamWriter sw = File.CreateText(filepathname);
            sw.Write(AhpdocJasonModel);
            sw.Close();
        }
        public static AhpModel Read(string filepathname)
        {
            StreamReader streamReader = new StreamReader(filepathname);
            string Jdoc = streamReader.ReadToEnd();
            streamReader.Close();
            // If the text is the JSON literal null, the result is null.
            return JsonConvert.DeserializeObject(Jdoc, typeof(AhpModel)) as AhpModel;
        }


    }
    public class Connection
    {
        private long _from;
        private long _to;
        public long From
        {
            get { return _from; }
            set { _from = value; }
        }
        public long To
        {
            get { return _to; }
            set { _to = value; }
        }
        public Connection(long from, long to)
        {
            From = from;
            To = to;
        }

    }
    public class Element
    {
        private long _ID;
        private string _type;
        public long ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }
        public Element(long id, string type)
        {
            ID = id;
            Type = type;
        }
    }
    public class FuzzyRelative
    {
        private long _ID1;
        private long _ID2;
        private FuzzyValue _value;
        public long id1
        {
            get { return _ID1; }
            set { _ID1 = value; }
        }

        public long id2
        {
            get { return _ID2; }
            set { _ID2 = value; }
        }

        public FuzzyValue value
        {
            get { return _value; }
            set { _value = value; }
        }

        public FuzzyRelative(long id1, long id2, double l, double m, double u)
        {
            this.id1 = id1;
            this.id2 = id2;
            value = new FuzzyValue(l, m, u);
        }
    }
}
