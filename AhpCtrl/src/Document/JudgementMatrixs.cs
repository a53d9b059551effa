using System;
using System.Collections;

using System.IO;
using System.Xml;


namespace AhpCtrl.Document
{
    /// <summary>
    /// 判断矩阵集合
    /// </summary>
    public class JudgementMatrixs : ICloneable
    {
        /// <summary>
        /// 判断矩阵容量
        /// </summary>
        private int myMatrixsCapability = 16;

        /// <summary>
        /// 判断矩阵数量
        /// </summary>
        private int mxyJudgementMatrixsCount = 0;

        /// <summary>
        /// 判断矩阵列表
        /// </summary>
        private ArrayList myJudgementMatrixs = null;
        

        /// <summary>
        /// 构造函数
        /// </summary>
        public JudgementMatrixs()
        {
            myMatrixsCapability = 16;
            // The capacity only presizes the ArrayList; adding more than 16 matrices still works
            // because ArrayList grows as needed.
            myJudgementMatrixs = new ArrayList( myMatrixsCapability );
            mxyJudgementMatrixsCount = 0;
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="matrixsCapability">集合容量</param>
        public JudgementMatrixs(int matrixsCapability)
        {
            myMatrixsCapability = matrixsCapability;
            myJudgementMatrixs = new ArrayList( myMatrixsCapability );
            mxyJudgementMatrixsCount = 0;
        }


        /// <summary>
        /// 添加判断矩阵到集合中
        /// </summary>
        public void AddMatrix( JudgementMatrix matrix )
        {
            myJudgementMatrixs.Add( matrix );
            // The count is kept apart from the list, so additions must go through here or the
            // indexer and the writers will not see the new matrix.
            mxyJudgementMatrixsCount++;
        }


        /// <summary>
        /// 判断矩阵集合中判断矩阵的数量
        /// </summary>
        public int MatrixsCount
        {
            get
            {
                return mxyJudgementMatrixsCount;
            }
        }

        /// <summary>
        /// 存取给定索引处的判断矩阵
        /// </summary>
        public JudgementMatrix this[ int index ]
        {
            get
            {
                // Indices outside 0 to count-1 give null rather than throwing, so callers must
                // check the result; for example, index 3 on a collection of 3 returns null.
                if ( index >= 0 && index < mxyJudgementMatrixsCount )
                    return  (JudgementMatrix)myJudgementMatrixs[ index ];

                return null;
            }
        }


        /// <summary>
        /// 获得图形ID等于shapeID的判断矩阵
        /// </summary>
        public JudgementMatrix GetMatrixByUpperShapeID( long shapeID )
        {
            if ( myJudgementMatrixs == null )
                throw new System.Exception( "非法的集合!" );

            // The scan uses the list's own Count rather than the kept count, and it returns the
            // first matrix whose UpperShpaeid matches, or null when none does.
            for ( int i = 0; i < myJudgementMatrixs.Count; i++ )
            {
                if ( ( (JudgementMatrix)myJudgementMatrixs[i] ).UpperShpaeid == shapeID )
                {
                    return (JudgementMatrix)myJudgementMatrixs[ i ];
                }
            }

            return null;
        }

        /// <summary>
        /// 写入数据到文件流
        /// </summary>
        public void WriteV2( BinaryWriter bw )
        {
            try
            {
                // The count goes first so that a reader knows how many matrices follow; Read and
                // Clone both rely on this order.
                bw.Write( mxyJudgementMatrixsCount );

                for ( int i = 0; i < mxyJudgementMatrixsCount; i++ )
                {
                    ((JudgementMatrix)myJudgementMatrixs[i]).WriteV2( bw );
                }
            }
            catch ( Exception e )
            {
                throw e;
            }
        }


        /// <summary>
        /// 写入判断矩阵到XML文档
        /// </summary>
        public void WriteXml( XmlDocument xmlDoc , bool isSaveMatrix = false )
        {
            XmlAttribute attribute = null;
            // Nothing is written unless the document already has a JudgementMatrixs element
            // directly under its root, so the caller must create it first.
            XmlNode jm = xmlDoc.SelectSingleNode( "/*/JudgementMatrixs" );
            if ( jm == null )
                return;

            try
            {
                // A second JudgementMatrixs element is nested inside the existing one, giving the
                // two-level path that ReadXml later looks up.
                XmlElement JudgementMatrixsElement = (XmlElement)xmlDoc.CreateElement( "JudgementMatrixs" );
                attribute = xmlDoc.CreateAttribute( "MatrixsCount" );
                attribute.Value = mxyJudgementMatrixsCount.ToString();
                JudgementMatrixsElement.Attributes.Append( attribute );
                jm.AppendChild( JudgementMatrixsElement );

                for ( int i = 0; i < mxyJudgementMatrixsCount; i++ )
                {
                    ((JudgementMatrix)myJudgementMatrixs[i]).WriteXml( xmlDoc , JudgementMatrixsElement ,isSaveMatrix );
                }
            }
            catch ( Exception exc )
            {
                throw exc;
            }
        }

        /// <summary>
        /// 读取数据
        /// </summary>
        public void Read( BinaryReader br , int version )
        {
            JudgementMatrix matrix;
            try
            {
                // The stored count is replaced by the value read, and each matrix is appended to
                // the list in stream order.
                mxyJudgementMatrixsCount = br.ReadInt32();

                for ( int i = 0; i < mxyJudgementMatrixsCount; i++ )
                {
                    matrix = new JudgementMatrix();
                    // The version is passed through unchanged, so each matrix decides how to parse
                    // its own data.
                    matrix.Read( br , version );
                    myJudgementMatrixs.Add( matrix );
                }
            }
            catch ( Exception e )
            {
                throw e;
            }
        }

        /// <summary>
        /// 读取数据
        /// </summary>
        public void ReadXml( XmlDocument xmlDoc )
        {
            JudgementMatrix matrix;
            // Reading is skipped, and the collection left unchanged, when no node exists at the
            // nested path built here.
            if ( xmlDoc.SelectSingleNode(
                "/*/JudgementMatrixs/JudgementMatrixs/" + OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa( 9500 ) ) == null )
                return;
            try
            {
                // The count comes from the MatrixsCount attribute written by WriteXml and is
                // trimmed before conversion; a missing attribute or non-numeric text throws.
                mxyJudgementMatrixsCount = Convert.ToInt32 (
                    ( xmlDoc.SelectSingleNode( "/*/JudgementMatrixs" ) ).SelectSingleNode(
                    "JudgementMatrixs" ).Attributes[ "MatrixsCount" ].Value.Trim() );

                for ( int i = 0; i < mxyJudgementMatrixsCount; i++ )
                {
                    matrix = new JudgementMatrix();

                    // The i-th child of the inner element is taken as the i-th matrix, so the
                    // children must match the attribute's count and order.
                    matrix.ReadXml( ( ( xmlDoc.SelectSingleNode(
                        "/*/JudgementMatrixs" ).SelectSingleNode( "JudgementMatrixs" ).ChildNodes )[ i ] ) );
                    myJudgementMatrixs.Add( matrix );
                }
            }
            catch ( Exception exc )
            {
                throw exc;
            }
        }

        public object Clone()
        {
            // Capacity is sized to the current count; with zero matrices the copy starts with an
            // empty list.
            JudgementMatrixs result = new JudgementMatrixs( mxyJudgementMatrixsCount );

            try
            {
                MemoryStream ms = new MemoryStream();
                BinaryWriter bw = new BinaryWriter( ms );

                // Writes the same layout as WriteV2 into memory, then rewinds and reads it back
                // into new JudgementMatrix objects, so the copy shares no matrix instances with
                // this collection.
                bw.Write( mxyJudgementMatrixsCount );
                for ( int i = 0; i < mxyJudgementMatrixsCount; i++ )
                {
                    ((JudgementMatrix)myJudgementMatrixs[i]).WriteV2( bw );
                }

                ms.Position = 0;
                BinaryReader br = new BinaryReader( ms );
                int count = br.ReadInt32();

                for ( int i = 0; i < count; i++ )
                {
                    JudgementMatrix m = new JudgementMatrix();
                    // Version 2 is passed to match the data each matrix's WriteV2 just produced.
                    m.Read( br , 2 );
                    // AddMatrix keeps the copy's count in step with its list.
                    result.AddMatrix( m );
                }

                bw.Close();
                br.Close();
                ms.Close();
            }
            catch ( Exception e )
            {
                throw e;
            }

            return result;
        }
    }

}
