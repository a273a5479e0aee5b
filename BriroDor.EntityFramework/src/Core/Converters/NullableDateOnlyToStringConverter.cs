/*
 * Maps nullable DateOnly values to text and back through MappingTools, so a read can also give
 * null.
 */
using System;
using System.Linq.Expressions;
using Id.Common.Mapping;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace BriroDor.EntityFramework.Core.Converters;

public class NullableDateOnlyToStringConverter : ValueConverter<DateOnly?, string>
{
	/// <summary>
	/// EF Core sends null values through these lambdas instead of bypassing the converter.
	/// </summary>
	public override bool ConvertsNulls => true;

	public NullableDateOnlyToStringConverter() : this(null)
	{
	}

	public NullableDateOnlyToStringConverter(ConverterMappingHints mappingHints) : base(v => MappingTools.ToDateString(v), v => MappingTools.StringToDateOnly(v), mappingHints)
	{
	}
}
