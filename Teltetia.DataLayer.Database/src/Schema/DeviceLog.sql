-- Device log (log.dat) schema, from DeviceLogDA and LogReaderDA. DeviceLogDA writes [Log] by column ordinal, so
-- the column order matters. A record a device sends twice (same world, device type, device and sequence) is
-- refused as a duplicate key, which DeviceLogDA ignores.

CREATE TABLE [Log] (
    [LogId] integer PRIMARY KEY,
    [WorldId] tinyint NOT NULL,
    [Device] nvarchar(100),
    [DeviceType] nvarchar(100) NOT NULL,
    [DeviceId] tinyint NOT NULL,
    [Sequence] int NOT NULL,
    [Category] nvarchar(100),
    [CategoryId] int,
    [EventTime] datetime,
    [ArrivalTime] datetime,
    [Severity] tinyint,
    [Message] nvarchar(4000),
    [DeviceTypeAsByte] tinyint NOT NULL
);

CREATE INDEX [IX_World_DeviceType_DeviceId] ON [Log] ([WorldId], [DeviceType], [DeviceId]);

CREATE UNIQUE INDEX [IX_World_DeviceTypeAsByte_DeviceId_Sequence] ON [Log] ([WorldId], [DeviceTypeAsByte], [DeviceId], [Sequence]);

CREATE INDEX [IX_EventTime] ON [Log] ([EventTime]);

CREATE INDEX [IX_ArrivalTime] ON [Log] ([ArrivalTime]);
