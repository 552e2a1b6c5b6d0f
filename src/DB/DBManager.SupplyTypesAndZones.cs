using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Text;
using SICRET_PDA.SicretPDAWS;
using System.Data;
using OpenNETCF.Windows.Forms;
using System.Xml.Serialization;

namespace SICRET_PDA.DB
{
    /// <summary>
    /// Clase para controlar la bb.dd. local.
    /// </summary>
    public partial class DBManager
    {
        /// <summary>
        /// Método que retorna los distintos tipos de suministro de la tabla SUPPLYTYPE
        /// </summary>
        /// <returns>Array de tipos de suministros</returns>
        public PDASupplyType[] GetAllSupplyTypes()
        {
            List<PDASupplyType> list = new List<PDASupplyType>();
            PDASupplyType current;
            // consultar may return null; in that case the result is an empty array, not null.
            SqlCeDataReader r = m_dbConnection.consultar("SELECT SUPPLYTYPEID, NAME FROM SUPPLYTYPE");
            if (r != null)
            {
                // Each row becomes one PDASupplyType; column 0 is the id and column 1 the name, so
                // the SELECT column order must stay as it is.
                while (r.Read())
                {
                    current = new PDASupplyType();
                    current.Id = r.GetInt32(0);
                    current.Name = r.GetString(1);
                    list.Add(current);
                }
                r.Dispose();
                r.Close();

            }
            current = null;
            return list.ToArray();

        }

        /// <summary>
        /// Método que retorna el tipo de suministro asociado a un identificador
        /// </summary>
        /// <param name="supplyTypeId">Identificador del tipo de suministro</param>
        public PDASupplyType GetSupplyTypeById(Int32 supplyTypeId)
        {
            // The id is an Int32, so concatenating it into the SQL text can only produce a number.
            SqlCeDataReader r = m_dbConnection.consultar("SELECT SUPPLYTYPEID, NAME FROM SUPPLYTYPE WHERE SUPPLYTYPEID = " + supplyTypeId);
            // Returns null both when the query yields no reader and when no row matches the id.
            if (r != null
                && r.Read())
            {
                PDASupplyType current;
                current = new PDASupplyType();
                current.Id = r.GetInt32(0);
                current.Name = r.GetString(1);
                r.Close();
                r.Dispose();
                return current;

            }

            return null;
        }

        /// <summary>
        /// Elimina toda la bd de tipos de suministro
        /// </summary>
        public bool DeleteAllSupplyTypes()
        {
            return m_dbConnection.borrar("DELETE FROM SUPPLYTYPE");
        }


        /// <summary>
        /// Método que retorna todos los tipos de suministro contenidos en las tarjetas descargadas.
        /// </summary>
        /// <returns>Array de PDASupplyType</returns>
        public PDASupplyType[] GetAllSupplyTypesInCards()
        {
            // Only supply types referenced by a cut point that has a downloaded card are returned.
            List<PDASupplyType> list = new List<PDASupplyType>();
            PDASupplyType current;
            // DISTINCT keeps one row per type even when several cards share the same cut point or
            // supply kind.
            SqlCeDataReader r = m_dbConnection.consultar("SELECT DISTINCT SUPPLYTYPEID, NAME FROM SUPPLYTYPE S INNER JOIN CUTPOINT CP ON (S.SUPPLYTYPEID = CP.SUPPLYKINDID) INNER JOIN CARD C ON (C.CUTPOINTID = CP.CUTPOINTID)");
            if (r != null)
            {
                while (r.Read())
                {
                    current = new PDASupplyType();
                    current.Id = r.GetInt32(0);
                    current.Name = r.GetString(1);
                    list.Add(current);
                }
                r.Dispose();
                r.Close();

            }
            current = null;
            return list.ToArray();
        }

        /// <summary>
        /// Recupera del la bd las zonas de las tarjetas descargadas de una planta.
        /// </summary>
        /// <param name="currentPlant">Planta de la que se quiere obtener sus tarjetas</param>
        /// <returns>array de String con las zonas</returns>
        public String[] GetAllZonesByPlant(PDAPlant currentPlant)
        {
            List<String> list = new List<String>();
            // currentPlant must not be null, since its Id is read to build the query.
            SqlCeDataReader r = m_dbConnection.consultar("SELECT DISTINCT ZONENAME FROM BOX WHERE PLANTID ="
            + currentPlant.Id);
            if (r != null)
            {
                while (r.Read())
                {
                    // Zone names come back in whatever order the database returns them, each one
                    // only once.
                    list.Add(r.GetString(0));
                }
                r.Close();
                r.Dispose();
            }
            return list.ToArray();
        }

        /// <summary>
        /// True only when the card is a ground card and it also has a cut point with grounds.
        /// </summary>
        private static bool IsGroundCardWithGrounds(PDACard x)
        {
            return x.GroundCard && x.HasCutPointWithGrounds;
        }
    }
}
