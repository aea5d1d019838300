/* Stand-in for the callbacks of the native VSS requestor's CsharpWrapper.dll, through which 001's
 * CsharpInterface (CsharpWrapper.GetCredential, MetadataHelperWrapper.GetDataBaseToQueisce and
 * GetClusterName) hands its results back: SetCredential(user, password), SetDbFilesToQuiesce(list),
 * SetSQLClusterName(name). Like the requestor, it keeps what it was given (CsharpWrapperValue reads it
 * back by the parameter's name) and says on standard output what it received.
 * Build: cc -shared -fPIC -o bin/libCsharpWrapper.so CsharpWrapper.c (Mono finds it for "CsharpWrapper.dll"
 * beside the program, where 001's build copies it, or on LD_LIBRARY_PATH). */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static char *user_name, *password, *db_files_to_quiesce, *sql_cluster_name;

static void keep(char **slot, const char *value)
{
    free(*slot);
    *slot = strdup(value ? value : "");
}

void SetCredential(const char *UserName, const char *Password)
{
    keep(&user_name, UserName);
    keep(&password, Password);
    printf("CsharpWrapper: SetCredential user '%s', password of %zu characters\n", user_name, strlen(password));
    fflush(stdout);
}

void SetDbFilesToQuiesce(const char *FileName)
{
    keep(&db_files_to_quiesce, FileName);
    printf("CsharpWrapper: SetDbFilesToQuiesce '%s'\n", db_files_to_quiesce);
    fflush(stdout);
}

void SetSQLClusterName(const char *SqlClusterName)
{
    keep(&sql_cluster_name, SqlClusterName);
    printf("CsharpWrapper: SetSQLClusterName '%s'\n", sql_cluster_name);
    fflush(stdout);
}

/* The value last received for Username, Password, FileName or SqlClusterName; NULL if none came. */
const char *CsharpWrapperValue(const char *name)
{
    if (!strcmp(name, "Username")) return user_name;
    if (!strcmp(name, "Password")) return password;
    if (!strcmp(name, "FileName")) return db_files_to_quiesce;
    if (!strcmp(name, "SqlClusterName")) return sql_cluster_name;
    return NULL;
}
