/*
 * Loads every unit of measure that the stored procedure sp_sys_UnitOfMeasureLoad returns for one
 * product and maps each row to a ClE_Measure. The only method builds the command with two int
 * parameters and opens a new connection for the call. It reads all rows into a list and closes the
 * connection in finally, so an empty result gives an empty list rather than null.
 */
using ProductionCommon.Measures.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ProductionCommon.Measures.Business
{
    public class ClM_Measure
    {
        public static List<ClE_Measure> UnitOfMeasureLoad(string vrpConnectionString, int vrpId, int vrpSystemProductId)
        {
            List<ClE_Measure> vpvMeasure = new List<ClE_Measure>();

            ClE_Measure vpvUnitOfMeasure = null;

            SqlCommand vpvCommand = new SqlCommand("sp_sys_UnitOfMeasureLoad");

            vpvCommand.CommandType = CommandType.StoredProcedure;

            SqlParameter vpvSystemProductId = new SqlParameter("@tw_id", SqlDbType.Int);
            vpvSystemProductId.Direction = ParameterDirection.Input;

            SqlParameter vpvSystemId = new SqlParameter("@id", SqlDbType.Int);
            vpvSystemId.Direction = ParameterDirection.Input;

            vpvCommand.Parameters.Add(vpvSystemProductId);
            vpvCommand.Parameters.Add(vpvSystemId);

            using (SqlConnection sqlCn = new SqlConnection(vrpConnectionString))
            {
                try
                {
                    vpvCommand.Connection = sqlCn;

                    sqlCn.Open();

                    vpvSystemProductId.Value = vrpSystemProductId;
                    vpvSystemId.Value = vrpId;

                    using (SqlDataReader vpvSqlDataReader = vpvCommand.ExecuteReader())
                    {
                        while (vpvSqlDataReader.Read())
                        {
                            // A new object per row keeps each list entry separate, even though the
                            // variable is declared outside the loop.
                            vpvUnitOfMeasure = new ClE_Measure();

                            // A NULL column is skipped and the property keeps its default: 0 for
                            // Type, Id and Converter, and null for UoM. A NULL Type therefore maps
                            // to no E_MeasureType member.
                            if (vpvSqlDataReader["Type"] != System.DBNull.Value)
                                vpvUnitOfMeasure.Type = System.Convert.ToInt32(vpvSqlDataReader["Type"]);

                            if (vpvSqlDataReader["Id"] != System.DBNull.Value)
                                vpvUnitOfMeasure.Id = System.Convert.ToInt32(vpvSqlDataReader["Id"]);

                            if (vpvSqlDataReader["UoM"] != System.DBNull.Value)
                                vpvUnitOfMeasure.UoM = System.Convert.ToString(vpvSqlDataReader["UoM"]);

                            if (vpvSqlDataReader["Converter"] != System.DBNull.Value)
                                vpvUnitOfMeasure.Converter = System.Convert.ToDecimal(vpvSqlDataReader["Converter"]);

                            vpvMeasure.Add(vpvUnitOfMeasure);
                        }

                        vpvSqlDataReader.Close();
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    if (sqlCn.State != ConnectionState.Closed)
                        sqlCn.Close();
                }
            }

            return vpvMeasure;
        }
    }
}
