<%@ WebService Language="C#" Class="OnTimeStub.CustomerService" %>
