/*
 * Instruction outcomes; the EnumMember values give the lowercase names used by serializers that
 * honour them.
 */
using System.Runtime.Serialization;

namespace GARTARO.C1.Cloud.Instructions;

public enum InstructionResult
{
	[EnumMember(Value = "none")]
	None = 0,
	[EnumMember(Value = "completed")]
	Completed = 1,
	[EnumMember(Value = "error")]
	Error = 2
}
