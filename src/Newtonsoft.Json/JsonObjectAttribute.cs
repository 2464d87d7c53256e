using System;

namespace Newtonsoft.Json
{
	/// <summary>
	/// Instructs the <see cref="JsonSerializer"/> how to serialize the object.
	/// </summary>
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface, AllowMultiple = false)]
	public sealed class JsonObjectAttribute : JsonContainerAttribute
	{
		/// <summary>
		/// When no value is given, this holds the enum's zero value.
		/// </summary>
		private MemberSerialization _memberSerialization;

		/// <summary>
		/// Gets or sets the member serialization. 
		/// </summary>
		/// <value>The member serialization.</value>
		public MemberSerialization MemberSerialization
		{
			get { return _memberSerialization; }
			set { _memberSerialization = value; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="JsonObjectAttribute"/> class.
		/// </summary>
		public JsonObjectAttribute ()
		{
			
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="JsonObjectAttribute"/> class.
		/// </summary>
		/// <param name="memberSerialization">The member serialization.</param>
		public JsonObjectAttribute (MemberSerialization memberSerialization)
		{
			// Set through the property, although the property just stores the value.
			MemberSerialization = memberSerialization;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="JsonObjectAttribute"/> class.
		/// </summary>
		/// <param name="id">The object id.</param>
		public JsonObjectAttribute (string id)
			: base (id)
		{
			
		}
	}
}
