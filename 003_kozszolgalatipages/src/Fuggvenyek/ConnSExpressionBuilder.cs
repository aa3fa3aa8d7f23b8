using System.CodeDom;
using System.Web.Compilation;
using System.Web.UI;

namespace Fuggvenyek
{
    /// <summary>
    /// The markup's &lt;%$ ConnS: %&gt;: the connection string of the current user's database
    /// (DBFuncs.ConnS_Func_Ret), for the data sources of the pages, which the login's choice of
    /// database decides.
    /// </summary>
    [ExpressionPrefix("ConnS")]
    public class ConnSExpressionBuilder : ExpressionBuilder
    {
        public override CodeExpression GetCodeExpression(BoundPropertyEntry entry, object parsedData, ExpressionBuilderContext context)
        {
            return new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(DBFuncs)), "ConnS_Func_Ret");
        }
    }
}
