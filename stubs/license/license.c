/*
 * Stand-in for license.dll, the native licence library of the suite (Windows only, not to be
 * had here). It is NOT the licence library: every call refuses. Each function returns the
 * library's failure code, leaves its arguments as they were and grants nothing, so the callers
 * (TzServerLicenseInstance, TzLicenseServer) take their own path for a refusing library
 * (Demo status). Mono reaches it through the dllmap in IxtaVik.dll.config.
 *
 * LoadLibrary stands in for kernel32's LoadLibrary (TzUtils.LoadLibrary): it loads the named
 * shared library with dlopen and returns its handle, or NULL when the file cannot be loaded.
 */
#include <dlfcn.h>

#define LICENSE_FAILED (-1)

typedef void *BSTR;

int closeSession(void)
{
    return LICENSE_FAILED;
}

int getLastException(BSTR *msg, int *helpCtx)
{
    return LICENSE_FAILED;
}

int importData(BSTR *data)
{
    return LICENSE_FAILED;
}

int importEmergencyCode(BSTR *emergencyCode)
{
    return LICENSE_FAILED;
}

int openSession(BSTR *session, BSTR *licenseFilename)
{
    return LICENSE_FAILED;
}

int queryProperty(BSTR *query, BSTR *result)
{
    return LICENSE_FAILED;
}

int registerMobileAccess(BSTR *computerName, BSTR *installationCode)
{
    return LICENSE_FAILED;
}

int unregisterMobileAccess(BSTR *computerName, BSTR *installationCode)
{
    return LICENSE_FAILED;
}

void *LoadLibrary(const char *fileName)
{
    return dlopen(fileName, RTLD_NOW);
}
