/*
 * Declares an internal class Compile that has no members.
 */
namespace DesperateDevs.CodeGeneration.CodeGenerator.Unity.Editor
{
	class Compile
	{

	}
}
