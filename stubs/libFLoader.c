/*
 * Stand-in for the native vendor drive communication library FLoader.dll: the one function the
 * program imports from it directly (DriveMonitorForm.cs, Loader_Func_ConnectionNo_Get), built to
 * libFLoader.so beside the exe, where Mono finds "FLoader.dll". It answers from what the managed
 * stand-in (stubs/FLoaderStandIn.cs, SimulatedDrives) hands it: the managed side calls
 * Loader_Stub_SetConnectionNo whenever the target drive changes.
 */
static int s_connection_no = 0;

/* Current connection number (position of the target drive in the connection list). 0 = ok. */
int Loader_Func_ConnectionNo_Get(int *nAmp)
{
    if (nAmp == 0)
        return -1;
    *nAmp = s_connection_no;
    return 0;
}

/* Set by the managed stand-in. */
void Loader_Stub_SetConnectionNo(int no)
{
    s_connection_no = no;
}
