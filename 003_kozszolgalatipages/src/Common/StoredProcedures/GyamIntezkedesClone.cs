using kozszolgalati.pages.Common.StoredProcedures.Base;

namespace kozszolgalati.pages.Common.StoredProcedures
{
    /// <summary>
    /// The stored procedure GyamIntezkedesClone: copies a guardianship measure (GyamIntezkedes) to
    /// another child, and gives back the id of the new measure.
    /// </summary>
    public class GyamIntezkedesClone
    {
        public static void Exec(string intezkedesID, string ugyfelID, out string newID)
        {
            StoredProcedure procedure = new StoredProcedure("GyamIntezkedesClone");
            procedure.addVariablesQ(intezkedesID, ugyfelID);
            procedure.addOUTVariable("@NewID", SQLType.INT());
            newID = procedure.Exec()[0]["NewID"].ToString();
        }
    }
}
