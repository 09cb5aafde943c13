/*
 * Value struct holding a snapshot of one upload session: its state, the pending bytes, the
 * cumulative bytes and node totals by outcome, and the total upload time in milliseconds. Every
 * counter is an unsigned 64-bit value.
 */
using PRIVERIO.Client.Common.Enums;

namespace PRIVERIO.Client.DomainModel.Helpers;

public struct GrpcUploadSession
{
    public string UploadSessionId;
    public UploadSessionState State;
    public ulong CurrentPendingBytes;
    public ulong CumulativeActiveBytes;
    public ulong CumulativeSkippedBytes;
    public ulong CumulativeErrorBytes;
    public ulong CumulativeUploadedBytes;
    public ulong TotalPendingNodes;
    public ulong TotalActiveNodes;
    public ulong TotalSkippedNodes;
    public ulong TotalErrorNodes;
    public ulong TotalUploadedNodes;
    public ulong CumulativeUploadTimeMilliseconds;
}
