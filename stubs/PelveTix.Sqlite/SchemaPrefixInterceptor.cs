// Part of the SQL Server stand-in: the code's own SQL names tables by their SQL Server schema
// ("DELETE FROM [Base.Sync].AuthUsers"), while SQLite keeps the tables without one. The schema
// prefix is dropped from such commands before they run; EF's own SQLite commands use no brackets.
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.EntityFrameworkCore.Diagnostics;

namespace PelveTix.Sqlite;

public class SchemaPrefixInterceptor : DbCommandInterceptor
{
    private static readonly Regex SchemaPrefix = new(@"\[[\w.]+\]\.(?=\[?\w)");

    private static void DropSchema(DbCommand command)
    {
        command.CommandText = SchemaPrefix.Replace(command.CommandText, "");
    }

    public override InterceptionResult<int> NonQueryExecuting(DbCommand command, CommandEventData eventData, InterceptionResult<int> result)
    {
        DropSchema(command);
        return result;
    }

    public override ValueTask<InterceptionResult<int>> NonQueryExecutingAsync(DbCommand command, CommandEventData eventData, InterceptionResult<int> result, CancellationToken cancellationToken = default)
    {
        DropSchema(command);
        return ValueTask.FromResult(result);
    }
}
