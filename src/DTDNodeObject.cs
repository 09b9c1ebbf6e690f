/*
 * Holds one DTD node's label, class name, attribute name-value pairs, data type, sibling position
 * and depth as public fields that the constructor sets.
 */
namespace XMLSimilarity
{
   public class DTDNodeObject
    {
        /*节点标签*/public string label;
        /*类名*/public string cc;
        /*节点属性*/public string[][] acVector;   //属性节点的name和值
        /*数据类型*/public string datatype ;
        /*当前节点在兄弟节点列表排序*/ public int  Ord = 0;
        /*当前节点高度*/ public  int depth;

        public DTDNodeObject(string label, string cc,  string[][] acVector, string datatype, int Ord, int depth)
        {
            this.label=label;
            this.cc=cc;
            // The array is kept by reference, not copied.
            this.acVector = acVector;
            this.datatype=datatype;
            this.Ord=Ord;
            this.depth = depth;
        }
    }
}
