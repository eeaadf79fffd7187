/*
 * Entity Framework Core model snapshot recording the schema that the migrations so far have
 * produced for the Complaint and Intervention tables. When a new migration is added, EF compares
 * this snapshot with the model built from NetworkInterventionsContext, and the differences become
 * that migration's Up and Down steps, after which the snapshot is rewritten. Its BuildModel
 * content must stay equal to the target model of the latest migration, here the one removing
 * RequestId; editing it by hand makes the next migration add or drop columns the database does not
 * need.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Lordetro.Em2s.NetworkInterventions.Sql;

namespace Lordetro.Em2s.NetworkInterventions.Migrations
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal; the DbContext attribute ties
    /// it to NetworkInterventionsContext so the tooling can find it.
    /// </summary>
    [DbContext(typeof(NetworkInterventionsContext))]
    class NetworkInterventionsContextModelSnapshot : ModelSnapshot
    {
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
            // These annotations apply to the whole model: a 128-character identifier limit and
            // identity columns as the default generation strategy.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.1.3-rtm-32065")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // Complaint entity; its properties follow the key in alphabetical order of name.
            modelBuilder.Entity("Lordetro.Em2s.NetworkInterventions.Sql.ComplaintDatabase", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("AdditionalColumn1");

                    b.Property<string>("AdditionalColumn2");

                    b.Property<string>("AdditionalColumn3");

                    b.Property<string>("Address")
                        .HasMaxLength(500)
                        .IsUnicode(true);

                    b.Property<string>("CityReference")
                        .HasMaxLength(500)
                        .IsUnicode(true);

                    b.Property<string>("ClientReference")
                        .HasMaxLength(500)
                        .IsUnicode(true);

                    b.Property<string>("Comment")
                        .IsUnicode(true);

                    b.Property<string>("ContractReference")
                        .HasMaxLength(500)
                        .IsUnicode(true);

                    // Stored under the column name CreationDate, with datetime2(0) holding whole
                    // seconds only.
                    b.Property<DateTime>("CreationDatePersistable")
                        .HasColumnType("datetime2(0)")
                        .HasColumnName("CreationDate");

                    b.Property<string>("Domain");

                    // EndDate is nullable and kept at whole-second precision like the other dates.
                    b.Property<DateTime?>("EndDate")
                        .HasColumnType("datetime2(0)");

                    b.Property<string>("ForecastedAction")
                        .HasMaxLength(50)
                        .IsUnicode(true);

                    b.Property<int>("GeoLocationAccuracy");

                    b.Property<double>("Latitude");

                    b.Property<double>("Longitude");

                    b.Property<Guid?>("ParentId")
                        .IsRequired()
                        .HasColumnType("uniqueidentifier");

                    // Reference columns on Complaint share a 500-character unicode limit.
                    b.Property<string>("RequestReference")
                        .HasMaxLength(500)
                        .IsUnicode(true);

                    b.Property<string>("System")
                        .HasMaxLength(50)
                        .IsUnicode(true);

                    // TypeId is required because its CLR type, Guid, cannot be null.
                    b.Property<Guid>("TypeId")
                        .HasColumnType("uniqueidentifier");

                    // Id, generated on insert, is the only key.
                    b.HasKey("Id");

                    b.ToTable("Complaint");
                });

            // Intervention entity, matching the table once RequestId has been dropped.
            modelBuilder.Entity("Lordetro.Em2s.NetworkInterventions.Sql.InterventionDatabase", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("AdditionalColumn1");

                    b.Property<string>("AdditionalColumn2");

                    b.Property<string>("AdditionalColumn3");

                    b.Property<string>("Address")
                        .HasMaxLength(500)
                        .IsUnicode(true);

                    b.Property<string>("ClientReference")
                        .HasMaxLength(500)
                        .IsUnicode(true);

                    b.Property<string>("Comment")
                        .IsUnicode(true);

                    // ContractReference has no explicit length here, so it maps to the provider
                    // default string type.
                    b.Property<string>("ContractReference");

                    b.Property<DateTime>("CreationDatePersistable")
                        .HasColumnType("datetime2(0)")
                        .HasColumnName("CreationDate");

                    b.Property<string>("Domain");

                    b.Property<string>("ForecastedActionDescription")
                        .IsUnicode(true);

                    b.Property<DateTime?>("ForecastedEndDatePersistable")
                        .HasColumnType("datetime2(0)")
                        .HasColumnName("ForecastedEndDate");

                    b.Property<DateTime?>("ForecastedStartDatePersistable")
                        .HasColumnType("datetime2(0)")
                        .HasColumnName("ForecastedStartDate");

                    b.Property<int>("GeoLocationAccuracy");

                    b.Property<string>("InterventionReference")
                        .HasMaxLength(500)
                        .IsUnicode(true);

                    // IsStreetClosed is a required bit column since bool cannot be null.
                    b.Property<bool>("IsStreetClosed")
                        .HasColumnType("bit");

                    b.Property<double>("Latitude");

                    b.Property<double>("Longitude");

                    b.Property<Guid?>("ParentId")
                        .IsRequired()
                        .HasColumnType("uniqueidentifier");

                    // Priority and GeoLocationAccuracy are plain non-nullable int columns.
                    b.Property<int>("Priority");

                    // Realization dates are nullable, like the forecasted ones, and stored without
                    // the Persistable suffix.
                    b.Property<DateTime?>("RealizationEndDatePersistable")
                        .HasColumnType("datetime2(0)")
                        .HasColumnName("RealizationEndDate");

                    b.Property<DateTime?>("RealizationStartDatePersistable")
                        .HasColumnType("datetime2(0)")
                        .HasColumnName("RealizationStartDate");

                    b.Property<string>("RealizedActionDescription")
                        .IsUnicode(true);

                    b.Property<Guid>("TypeId")
                        .HasColumnType("uniqueidentifier");

                    // Id is the primary key; ToTable fixes the name Intervention for the table.
                    b.HasKey("Id");

                    b.ToTable("Intervention");
                });
        }
    }
}
