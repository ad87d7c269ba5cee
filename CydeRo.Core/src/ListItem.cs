/*
 * Empty abstract base shared by Product, Recipe and Video list entries.
 */
using QuasaDex.Data.Sqlite;

namespace CydeRo.Core
{
    public abstract class ListItem : NMDatabaseObject
    {
    }
}
