/*
 * Maps nullable TimeOnly values to text and back through MappingTools, so a read can also give
 * null.
 */
using System;
using System.Linq.Expressions;
using Id.Common.Mapping;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace BriroDor.EntityFramework.Core.Converters;

public class NullableTimeOnlyToStringConverter : ValueConverter<TimeOnly?, string>
{
	/// <summary>
	/// EF Core sends null values through these lambdas instead of bypassing the converter.
	/// </summary>
	public override bool ConvertsNulls => true;

	public NullableTimeOnlyToStringConverter() : this(null)
	{
	}

	public NullableTimeOnlyToStringConverter(ConverterMappingHints mappingHints) : base(v => MappingTools.ToTimeString(v), v => MappingTools.StringToTimeOnly(v), mappingHints)
	{
	}
}
