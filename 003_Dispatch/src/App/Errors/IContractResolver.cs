/*
 * ResolveContract returns a contract object for a given Type.
 */
using System;

namespace App.Errors
{
	internal interface IContractResolver
	{
		_5gMdRtXa3PpBMVo60FGYHDLNwTN ResolveContract(Type type);
	}
}
