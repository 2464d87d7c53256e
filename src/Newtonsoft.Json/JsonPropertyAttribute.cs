using System;

namespace Newtonsoft.Json
{
	/// <summary>
	/// Instructs the <see cref="JsonSerializer"/> how to serialize the member.
	/// </summary>
	[AttributeUsage (AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = false)]
	public sealed class JsonPropertyAttribute : Attribute
	{
		/// <summary>
		/// Nullable fields record whether a setting was given explicitly. The public getters
		/// substitute defaults, so an unset value and an explicit default only differ internally.
		/// </summary>
		internal NullValueHandling? _nullValueHandling;
		internal DefaultValueHandling? _defaultValueHandling;
		internal ReferenceLoopHandling? _referenceLoopHandling;
		internal ObjectCreationHandling? _objectCreationHandling;
		internal TypeNameHandling? _typeNameHandling;
		internal bool? _isReference;
		internal int? _order;

		/// <summary>
		/// Gets or sets the null value handling used when serializing this property.
		/// </summary>
		/// <value>The null value handling.</value>
		public NullValueHandling NullValueHandling
		{
			get { return _nullValueHandling ?? NullValueHandling.Include; }
			set { _nullValueHandling = value; }
		}

		/// <summary>
		/// Gets or sets the default value handling used when serializing this property.
		/// </summary>
		/// <value>The default value handling.</value>
		public DefaultValueHandling DefaultValueHandling
		{
			get { return _defaultValueHandling ?? DefaultValueHandling.Include; }
			set { _defaultValueHandling = value; }
		}

		/// <summary>
		/// Gets or sets the reference loop handling used when serializing this property.
		/// </summary>
		/// <value>The reference loop handling.</value>
		public ReferenceLoopHandling ReferenceLoopHandling
		{
			// Defaults to Error when unset, unlike the Include defaults above.
			get { return _referenceLoopHandling ?? ReferenceLoopHandling.Error; }
			set { _referenceLoopHandling = value; }
		}

		/// <summary>
		/// Gets or sets the object creation handling used when deserializing this property.
		/// </summary>
		/// <value></value>
		public ObjectCreationHandling ObjectCreationHandling
		{
			get { return _objectCreationHandling ?? ObjectCreationHandling.Auto; }
			set { _objectCreationHandling = value; }
		}

		/// <summary>
		/// Gets or sets the type name handling used when serializing this property.
		/// </summary>
		/// <value>The type name handling.</value>
		public TypeNameHandling TypeNameHandling
		{
			get { return _typeNameHandling ?? TypeNameHandling.None; }
			set { _typeNameHandling = value; }
		}

		/// <summary>
		/// Gets or sets whether this property's value is serialized as a reference.
		/// </summary>
		/// <value>Whether this property's value is serialized as a reference.</value>
		public bool IsReference
		{
			// False when unset. The internal null still lets other code tell an explicit false
			// apart from an unset value.
			get { return _isReference ?? false; }
			set { _isReference = value; }
		}

		/// <summary>
		/// Gets or sets the order of serialization and deserialization of a member.
		/// </summary>
		/// <value>The numeric order of serialization or deserialization.</value>
		public int Order
		{
			// Returns 0 when unset, so an explicit Order of 0 looks the same through this
			// property.
			get { return _order ?? 0; }
			set { _order = value; }
		}

		/// <summary>
		/// Gets or sets the property name.
		/// </summary>
		/// <value>The name of the property.</value>
		public string PropertyName { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the property is required.
		/// </summary>
		/// <value>
		/// A value indicating whether the property is required.
		/// </value>
		public Required Required { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="JsonPropertyAttribute"/> class.
		/// </summary>
		public JsonPropertyAttribute ()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="JsonPropertyAttribute"/> class.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		public JsonPropertyAttribute (string propertyName)
		{
			// Required is not set here and keeps its enum's zero value.
			PropertyName = propertyName;
		}
	}
}
