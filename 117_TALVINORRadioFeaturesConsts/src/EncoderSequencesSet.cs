/*
 * Holds five string constants for one set; as consts, their values compile into callers, which
 * must be rebuilt if a value changes.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts;

[Serializable()]
public static class EncoderSequencesSet
{
    public const string SequenceName = "S5ENCSEQ_SYSALIAS";
    public const string SignalingSystem = "S5ENCSEQ_SSITEM";
    public const string Sequence = "S5ENCSEQ_SEQ";
    public const string Pretime_ms = "S5ENCSEQ_PRETIME";
    public const string Extended1stToneDuration_ms = "S5ENCSEQ_EXTFSTTDUR";
}
