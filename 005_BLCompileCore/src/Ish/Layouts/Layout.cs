using System;
using BL.Compile.Core.Ish.Collections;
using BL.Compile.Core.Utility;
using BL.Compile.Interface;

namespace BL.Compile.Core.Ish.Layouts
{
	/// <summary>
	/// Layout objects describe what an IPPS block looks like. There are three types
	/// of IPPS blocks: header, list head, and list entry. Descendents of this
	/// interface handle all three block layouts. List heads have a child layout -
	/// the listlet - which handles the link between list heads.
	/// </summary>
	public abstract class Layout : ILayout
	{
		/// <summary>
		/// Initializes a new instance of the Layout class with the specified name.
		/// </summary>
		/// <param name="name">Name of this layout object.</param>
		/// <exception cref="ArgumentException">name is null or empty.</exception>
		protected Layout(string name)
		{
			// An empty name is rejected as well as null.
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentException(FormattableString.Invariant($"{nameof(name)} is null or empty."));
			}

			Name = name;
		}

		/// <summary>
		/// Gets the name of this layout object.
		/// </summary>
		/// <seealso cref="ILayout.Name"/>
		public string Name { get; }

		/// <summary>
		/// Gets the size of this layout.
		/// </summary>
		/// <seealso cref="ILayout.Size"/>
		public abstract int Size { get; }
	}

	/// <summary>
	/// Provides a base implementation of a <see cref="Layout"/> that has a generic
	/// type representing the parent layout.
	/// </summary>
	/// <typeparam name="T">
	/// The type of the parent layout.
	/// </typeparam>
	/// <seealso cref="IChildLayout{T}" />
	public abstract class ChildLayout<T> : Layout, IChildLayout<T> where T : Layout
	{
		/// <summary>
		/// Initializes a new instance of the layout class with the specified name and the
		/// specified parent layout.
		/// </summary>
		/// <param name="name">Name of this layout object.</param>
		/// <param name="parent">Parent layout object.</param>
		/// <exception cref="ArgumentNullException"><paramref name="parent"/> is null.</exception>
		/// <seealso cref="Layout(string)"/>
		protected ChildLayout(string name, T parent)
			: base(name)
		{
			// Every child layout needs a parent; the check runs after the base has validated the
			// name.
			if (parent == null)
			{
				throw new ArgumentNullException(nameof(parent));
			}

			Parent = parent;
		}

		/// <summary>
		/// Gets the <see cref="Layout"/> object that is the parent of this layout object.
		/// </summary>
		/// <seealso cref="IChildLayout{T}.Parent" />
		public T Parent { get; }
	}
}
