/*
 * Contract for keeping objects under generated Guids. Pop and Remove take an object out, while
 * Pick reads it in place.
 */
using System;

namespace RenroMex.Kernel.Storage
{
	public interface ITemporaryStorage
	{
		Guid Push(object obj);
		object Pop(Guid id);
		object Pick(Guid id);
		void Remove(Guid id);
	}
}
