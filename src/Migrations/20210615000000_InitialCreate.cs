/*
 * Creates the Complaint and Intervention tables for NetworkInterventionsContext and removes them
 * again when the migration is rolled back. Up builds both tables with Guid primary keys and no
 * foreign keys, and Down drops them. BuildTargetModel records the EF Core model that these tables
 * correspond to. That model maps the ComplaintDatabase and InterventionDatabase classes, including
 * properties whose CLR names end in Persistable while their columns drop that suffix. Up and
 * BuildTargetModel must agree column by column for the schema and the model to line up.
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
    /// DbContext ties this migration to NetworkInterventionsContext, and EF applies migrations in
    /// order of their Migration id, so this one runs before any migration with a later id.
    /// </summary>
    [DbContext(typeof(NetworkInterventionsContext))]
    [Migration("20210615000000_InitialCreate")]
    public class InitialCreate : Migration
    {
        /// <summary>
        /// Names here are database column names, so properties renamed with HasColumnName in
        /// BuildTargetModel appear under the short name; for example, CreationDatePersistable
        /// appears as CreationDate.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Strings given a maxLength become bounded Unicode columns of 500 or 50 characters on
            // SQL Server, and the rest are unbounded. datetime2(0) keeps whole seconds only, so
            // sub-second parts of dates are not stored.
            migrationBuilder.CreateTable(
                name: "Complaint",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    AdditionalColumn1 = table.Column<string>(nullable: true),
                    AdditionalColumn2 = table.Column<string>(nullable: true),
                    AdditionalColumn3 = table.Column<string>(nullable: true),
                    Address = table.Column<string>(maxLength: 500, nullable: true),
                    CityReference = table.Column<string>(maxLength: 500, nullable: true),
                    ClientReference = table.Column<string>(maxLength: 500, nullable: true),
                    Comment = table.Column<string>(nullable: true),
                    ContractReference = table.Column<string>(maxLength: 500, nullable: true),
                    CreationDate = table.Column<DateTime>(type: "datetime2(0)", nullable: false),
                    Domain = table.Column<string>(nullable: true),
                    EndDate = table.Column<DateTime?>(type: "datetime2(0)", nullable: true),
                    ForecastedAction = table.Column<string>(maxLength: 50, nullable: true),
                    GeoLocationAccuracy = table.Column<int>(nullable: false),
                    Latitude = table.Column<double>(nullable: false),
                    Longitude = table.Column<double>(nullable: false),
                    ParentId = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    RequestReference = table.Column<string>(maxLength: 500, nullable: true),
                    System = table.Column<string>(maxLength: 50, nullable: true),
                    TypeId = table.Column<Guid>(type: "uniqueidentifier", nullable: false)
                },
                constraints: table =>
                {
                    // The primary key on Id is the only constraint; ParentId and TypeId are plain
                    // required columns with no foreign key.
                    table.PrimaryKey("PK_Complaint", x => x.Id);
                });

            // Latitude and Longitude are non-nullable, so an intervention whose coordinates the
            // text parsers left unset still stores whatever number the entity holds.
            // GeoLocationAccuracy is stored as an int. ContractReference has no length limit here,
            // unlike in Complaint.
            migrationBuilder.CreateTable(
                name: "Intervention",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    AdditionalColumn1 = table.Column<string>(nullable: true),
                    AdditionalColumn2 = table.Column<string>(nullable: true),
                    AdditionalColumn3 = table.Column<string>(nullable: true),
                    Address = table.Column<string>(maxLength: 500, nullable: true),
                    ClientReference = table.Column<string>(maxLength: 500, nullable: true),
                    Comment = table.Column<string>(nullable: true),
                    ContractReference = table.Column<string>(nullable: true),
                    CreationDate = table.Column<DateTime>(type: "datetime2(0)", nullable: false),
                    Domain = table.Column<string>(nullable: true),
                    ForecastedActionDescription = table.Column<string>(nullable: true),
                    ForecastedEndDate = table.Column<DateTime?>(type: "datetime2(0)", nullable: true),
                    ForecastedStartDate = table.Column<DateTime?>(type: "datetime2(0)", nullable: true),
                    GeoLocationAccuracy = table.Column<int>(nullable: false),
                    InterventionReference = table.Column<string>(maxLength: 500, nullable: true),
                    IsStreetClosed = table.Column<bool>(type: "bit", nullable: false),
                    Latitude = table.Column<double>(nullable: false),
                    Longitude = table.Column<double>(nullable: false),
                    ParentId = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    Priority = table.Column<int>(nullable: false),
                    RealizationEndDate = table.Column<DateTime?>(type: "datetime2(0)", nullable: true),
                    RealizationStartDate = table.Column<DateTime?>(type: "datetime2(0)", nullable: true),
                    RealizedActionDescription = table.Column<string>(nullable: true),
                    RequestId = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    TypeId = table.Column<Guid>(type: "uniqueidentifier", nullable: false)
                },
                constraints: table =>
                {
                    // Again only the primary key: RequestId, ParentId and TypeId are required
                    // Guids with no foreign key.
                    table.PrimaryKey("PK_Intervention", x => x.Id);
                });
        }

        /// <summary>
        /// Both tables are dropped together with all their rows; because no foreign key links them,
        /// the drop order has no effect.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "Complaint");

            migrationBuilder.DropTable(
                name: "Intervention");
        }

        /// <summary>
        /// Describes entity classes and CLR property names rather than SQL, so a renamed
        /// ComplaintDatabase, InterventionDatabase or mapped property no longer matches this text.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // IdentityColumn is the SQL Server strategy for integer keys, but both keys here are
            // Guids; 128 matches SQL Server's limit on identifier length.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.1.3-rtm-32065")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            modelBuilder.Entity("Lordetro.Em2s.NetworkInterventions.Sql.ComplaintDatabase", b =>
                {
                    // ValueGeneratedOnAdd lets EF Core supply the Guid when a complaint is added,
                    // because the Id column created in Up has no database default.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("AdditionalColumn1");

                    b.Property<string>("AdditionalColumn2");

                    b.Property<string>("AdditionalColumn3");

                    // HasMaxLength(500) with IsUnicode matches the bounded column in Up; the
                    // AdditionalColumn properties and Domain have no length, so they stay
                    // unbounded.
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

                    // The CLR property CreationDatePersistable is stored in the CreationDate
                    // column as a non-null date with whole seconds.
                    b.Property<DateTime>("CreationDatePersistable")
                        .HasColumnType("datetime2(0)")
                        .HasColumnName("CreationDate");

                    b.Property<string>("Domain");

                    // EndDate keeps its CLR name as its column name and is the only nullable date
                    // of a complaint.
                    b.Property<DateTime?>("EndDate")
                        .HasColumnType("datetime2(0)");

                    b.Property<string>("ForecastedAction")
                        .HasMaxLength(50)
                        .IsUnicode(true);

                    b.Property<int>("GeoLocationAccuracy");

                    b.Property<double>("Latitude");

                    b.Property<double>("Longitude");

                    // The property is declared Guid? but marked IsRequired, so the column is NOT
                    // NULL as in Up, and a row with a null ParentId is rejected.
                    b.Property<Guid?>("ParentId")
                        .IsRequired()
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("RequestReference")
                        .HasMaxLength(500)
                        .IsUnicode(true);

                    b.Property<string>("System")
                        .HasMaxLength(50)
                        .IsUnicode(true);

                    b.Property<Guid>("TypeId")
                        .HasColumnType("uniqueidentifier");

                    b.HasKey("Id");

                    b.ToTable("Complaint");
                });

            // Follows the same pattern as the complaint entity; CreationDate and the four nullable
            // dates are all mapped from Persistable properties.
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

                    // ContractReference has neither a length nor a Unicode setting, unlike the
                    // complaint's 500-character one, which matches its unbounded column in Up.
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

                    // The column is a non-null bit, so every intervention row stores true or
                    // false.
                    b.Property<bool>("IsStreetClosed")
                        .HasColumnType("bit");

                    b.Property<double>("Latitude");

                    b.Property<double>("Longitude");

                    // This property is required, like the complaint's ParentId.
                    b.Property<Guid?>("ParentId")
                        .IsRequired()
                        .HasColumnType("uniqueidentifier");

                    b.Property<int>("Priority");

                    b.Property<DateTime?>("RealizationEndDatePersistable")
                        .HasColumnType("datetime2(0)")
                        .HasColumnName("RealizationEndDate");

                    // datetime2 stores no time zone, so whether a value is UTC or local depends on
                    // the code that writes it; the StartDate text parser produces UTC values for
                    // RealizationStartDate.
                    b.Property<DateTime?>("RealizationStartDatePersistable")
                        .HasColumnType("datetime2(0)")
                        .HasColumnName("RealizationStartDate");

                    b.Property<string>("RealizedActionDescription")
                        .IsUnicode(true);

                    // RequestId is a non-nullable Guid, so every intervention row must carry a
                    // value for it.
                    b.Property<Guid>("RequestId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<Guid>("TypeId")
                        .HasColumnType("uniqueidentifier");

                    b.HasKey("Id");

                    b.ToTable("Intervention");
                });
        }
    }
}
