/*
 * Database object with a public Text string, default name ccpScript.
 */
namespace DataLib
{
    public class ccpScript: BaseObject
    {
        public string Text;

        public ccpScript()
        {
            this.Name = "ccpScript";
        }
    }
}
